using jalrofen;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.view.util;
using limitstate;
using ixsavo.model;
using ixsavo.model.calculation;
using ixsavo.model.plots;
using ixsavo.view.design.controller;
using ixsavo.view.design.diagrams;

namespace ixsavo.view.design.editor
{
	abstract class DiagramView : PortableButton
	{
		BeamDesignViewController _designViewController;

		public BeamDesignViewController designViewController { get { return _designViewController; } set { _designViewController = value; } }


		protected readonly PlotListView view;

		protected abstract string resultsPageName { get; }

		/// <summary>Shows the results read at the horizontal ruler (none: no results) and runs the diagram's limit check.</summary>
		protected abstract void receiveProps(horizontal_pointer_results? update);

		/// <summary>The horizontal ruler's reading (none: no results): the card shows it and checks it.</summary>
		public void receivePropsUpdate(horizontal_pointer_results? update) => receiveProps(update);

		protected double? limitCheck;

		bool _isReadOnly;

		public bool isReadOnly { set => _isReadOnly = value; }

		protected jalrofen.config.LightweightUserUnitsFacade userUnits;

		protected jalrofen.app.number_display_formatting notation;

		/// <summary>Takes the user's units and number notation and restyles the diagram.</summary>
		public void style(jalrofen.config.LightweightUserUnitsFacade userUnits, jalrofen.app.number_display_formatting notation)
		{
			this.userUnits = userUnits;

			this.notation = notation;

			style();
		}


		public override void style()
		{
			var t = theme;

			view.backgroundColor = t.secondaryBackgroundColor;

			view.caption.textColor = t.inputLabelTextColor;

			view.xyDataView.textColor = t.inputTextColor;

			view.subcaption.textColor = t.inputTextColor;

			view.title.textColor = t.inputTextColor;
		}

		public override void wireEvents()
		{
			view.cancelTap += onCancelTap;
		}

		public override void unwireEvents()
		{
			view.cancelTap -= onCancelTap;
		}

		protected override void touchesEnded(touch_args args) => view.tapCancel(this);

		public override void LayoutSubviews()
		{
			object assertionFrame = this.frame;

			jalrofen.util.assertions.AssertNotNull(assertionFrame, out var checkedFrame, out var isFrameSet);

			if(!isFrameSet)

				jalrofen.util.assertions.Fail("get: " + jalrofen.util.any_utils.toString(assertionFrame));

			jalrofen.drawing.rectangle _frame = checkedFrame as rectangle? ?? jalrofen.util.assertions.Die<rectangle>("Invalid cast: " + checkedFrame?.GetType());

			_layout(_frame);
		}

		internal void _layout(jalrofen.drawing.rectangle _frame)
		{
			view.frame = _frame;

			switch(view.visibleRender) {

				case PlotRenderView.Mode.plot:

					view.layoutForPlot();

					break;

				case PlotRenderView.Mode.result:

					view.layoutForResult();

					break;

				default:
					throw null;

			}
		}

		public override void paint(jalrofen.drawing.IGraphics g) => _paint(g, frame, _isReadOnly);

		internal void _paint(jalrofen.drawing.IGraphics g, jalrofen.drawing.rectangle _frame, bool displayLimitCheck)
		{
			var resultsFrame = view.resultsFrame;

			g.withOffset(resultsFrame.origin, () => {

				view.resultsFrame = resultsFrame;

				if(displayLimitCheck) {

					g.setFillColor(theme.valueMissingColor);

					g.fillRoundRect(0f, 0f, _frame.width, _frame.height, ratio(14, 44));

				}

				view.paint(g);

				paintPlot(g, resultsFrame);

				if(displayLimitCheck) {

					renderCheckIcon(g, _frame);

				}

			});
		}

		/// <summary>Draws the diagram's plot on its card (in the card's coordinates); diagrams with a plot draw it.</summary>
		protected virtual void paintPlot(jalrofen.drawing.IGraphics g, jalrofen.drawing.rectangle card)
		{
		}

		void renderCheckIcon(jalrofen.drawing.IGraphics g, jalrofen.drawing.rectangle _frame)
		{
			g.setFillColor(theme.valueMissingColor);

			var r = min(28, _frame.height);

			g.fillEllipse(
				_frame.width - 2 * r,
				0,
				2 * r,
				2 * r
			);


			object statusImage;

			if(limitCheck.nullable() is bool maybeLimitsExceeded){

				if(maybeLimitsExceeded){

					statusImage = UIImageConstants.xIcon;

				} else {

					statusImage = UIImageConstants.checkIcon;

				}

			} else {

				statusImage = UIImageConstants.multiDotIcon;

			}

			jalrofen.util.assertions.AssertNotNull(statusImage, out var statusImageValue, out var hasStatusImage);

			if(!hasStatusImage)

				jalrofen.util.assertions.Fail("getValueOrThrow(): " + jalrofen.util.any_utils.toString(statusImage));

			var statusIcon = statusImageValue as UIImage ?? jalrofen.util.assertions.Die<UIImage>("Invalid cast: " + statusImageValue?.GetType());

			var icon = statusIcon.tinted(theme.valueMissingTextColor);

			jalrofen.Tweak.utils.toggle(GLK_DESCRIPTIVE_ASSERTIONS, 1, () => {

				jalrofen.util.assertions.AssertNotNull(icon, out var checkedIcon, out var hasIcon);

				if(!hasIcon)

					jalrofen.util.assertions.Fail("getValueOrThrow(): " + jalrofen.util.any_utils.toString(icon));

				return checkedIcon ;

			}, () => icon ).draw(

				g,

				new rectangle(
					_frame.width - r,
					r,
					r,
					r
				).ceiling()

			);

			g.setFillColor(theme.valueMissingColor);

			g.fillEllipse(
				0f,
				_frame.height - 2f * r,
				2f * r,
				2f * r
			);

			object combinationImage;

			if(the_core_load_combination_limit_check.test(limitCheck) is limit_check maybeLimitCheck) {

				combinationImage = null;

			} else {

				combinationImage = UIImageConstants.twoDotIcon;

			}

			if(combinationImage == null)

				return;

			jalrofen.util.assertions.AssertNotNull(combinationImage, out var combinationImageValue, out var hasCombinationImage);

			if(!hasCombinationImage)

				jalrofen.util.assertions.Fail("getValueOrThrow(): " + jalrofen.util.any_utils.toString(combinationImage));

			var combinationIcon = combinationImageValue as UIImage ?? jalrofen.util.assertions.Die<UIImage>("Invalid cast: " + combinationImageValue?.GetType());

			jalrofen.Tweak.utils.toggle(GLK_DESCRIPTIVE_ASSERTIONS, 1, () => {

				var tintedIcon = combinationIcon.tinted(theme.valueMissingTextColor);

				jalrofen.util.assertions.AssertNotNull(tintedIcon, out var checkedIcon, out var hasIcon);

				if(!hasIcon)

					jalrofen.util.assertions.Fail("getValueOrThrow(): " + jalrofen.util.any_utils.toString(tintedIcon));

				return checkedIcon ;

			}, () => combinationIcon.tinted(theme.valueMissingTextColor) ).draw(

				g,

				new rectangle(
					0f,
					_frame.height - r,
					r,
					r
				).ceiling()

			);
		}

		protected DiagramView()
		{
			view = new PlotListView();
		}

		/// <summary>1: assertions say what they found (debug builds); 0: plain.</summary>
#if DEBUG
		const int GLK_DESCRIPTIVE_ASSERTIONS = 1;
#else
		const int GLK_DESCRIPTIVE_ASSERTIONS = 0;
#endif

		/// <summary>The card's colours (the theme's own, see jalrofen_theme.cs).</summary>
		protected jalrofen.core.config.theme theme => new jalrofen.core.config.theme();

		static double min(double a, double b) => System.Math.Min(a, b);

		static double ratio(double part, double whole) => part / whole;

		/// <summary>Where a diagram's detail opens: the design screen, which shows it in its results panel.</summary>
		DiagramView rootController => this;

		void present(PlotDetailViewController detail)
		{
			_designViewController.setRightPanelVisible(true);

			_designViewController.sectionStresses?.displayPage(detail.resultsPageName);
		}

		void onCancelTap(jalrofen.view.IPortableView a)
		{
			rootController.present(new PlotDetailViewController(_designViewController.model, this.resultsPageName));
		}
	}
}

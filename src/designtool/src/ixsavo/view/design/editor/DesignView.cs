using System;
using CoreGraphics;
using Foundation;
using jalrofen;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.view.util;
using limitstate;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.view.beam;
using ixsavo.view.components;
using ixsavo.view.design.controller;
using ixsavo.view.design.editor.diagrams.components;
using ixsavo.view.design.numpad;
using ixsavo.view.design.resultspanel;
// Joined: the top toolbar is this program's; the serviceability, design-limits and connection-limits views are its limits card, the bracing views its bracing card.
using DesignNavigationTopToolbar = ixsavo.view.design.editor.DesignViewTopToolbar;
using ServiceabilityView = ixsavo.view.design.limitscard.LimitsCard;
using DesignLimitsView = ixsavo.view.design.limitscard.LimitsCard;
using ConnectionLimitsView = ixsavo.view.design.limitscard.LimitsCard;
using ShearBracingView = ixsavo.view.design.bracingcard.BracingCard;
using FlangeBracingView = ixsavo.view.design.bracingcard.BracingCard;
// Another product's parts (its report controllers, connection-design tables, diagram strip and y axis, screen breakpoints): see OtherProductPanel.
using Serviceability = ixsavo.view.design.controller.OtherProductPanel;
using ShearBracing = ixsavo.view.design.controller.OtherProductPanel;
using FlangeBracing = ixsavo.view.design.controller.OtherProductPanel;
using DesignLimits = ixsavo.view.design.controller.OtherProductPanel;
using ConnectionLimits = ixsavo.view.design.controller.OtherProductPanel;
using DiagramYAxis = ixsavo.view.design.controller.OtherProductPanel;
using DiagramStripView = ixsavo.view.design.controller.OtherProductPanel;
using Limits = ixsavo.view.design.controller.OtherProductPanel;
using TL = ixsavo.view.design.controller.OtherProductPanel;
using TV = ixsavo.view.design.controller.OtherProductPanel;
using VM = ixsavo.view.design.controller.OtherProductPanel;
using MemberModel = ixsavo.view.design.controller.OtherProductPanel;
using LengthUnitsBindableLabelController = ixsavo.view.design.controller.OtherProductPanel;
using IMemberEngineeringModel = ixsavo.view.design.controller.OtherProductPanel;
using Breakpoints = ixsavo.view.design.controller.OtherProductPanel;
using Tweak = jalrofen.Tweak;
using jalrofen.app;
using jalrofen.core.config;
using ixsavo.view.design.materialcard;
using ixsavo.view.materiallibrary;

namespace ixsavo.view.design.editor
{
	class DesignView : PortableGroupView
	{
		jalrofen.app.user_context _userContext;

		public jalrofen.app.user_context userContext {
			set { _userContext = value; }
		}

		DesignViewTopToolbar _topToolbar;
		public DesignViewTopToolbar topToolbar {
			set { _topToolbar = value; }
		}

		public DesignContentScrollView contentScrollView;

		ixsavo.view.design.controller.BeamDesignViewController _appController;

		jalrofen.view.APortableView transparentOverlay;
		public ixsavo.view.design.controller.BeamDesignViewController appController {
			set { _appController = value; }
		}


		public bool enableRightToolbar => _userContext.screen.extentf >= Breakpoints.showRightToolbarExtent;

		jalrofen.core.config.theme theme => _userContext.theme;


		ixsavo.view.design.numpad.HookableNumpadView numpad;

		// The numpad whose relayout requests the view handles.
		ixsavo.view.design.numpad.HookableNumpadView hookNumpadLayoutRequest => numpad;

		ToolPanel? maybeToolPanel;

		ixsavo.view.design.resultspanel.ResultsPanel? maybeResultsPanel;

		jalrofen.view.LabelButtonUIViewEx leftButton;

		jalrofen.view.LabelButtonUIViewEx rightButton;

		ShakeController? shakeController;

		public override void create()
		{
			backgroundColor = theme.primaryBackgroundColor;

			releaseFocusOnTap = true;

			contentScrollView = new DesignContentScrollView(
				_userContext,
				scrollView => {
					var v = new jalrofen.view.PortableGroupView();

					v.create();

					v.__set_frame((0f, 0f, 100f, 100f));

					v.backgroundColor = theme.secondaryBackgroundColor;

					scrollView.contentContainer.addSubview(v);

					return v;
				}
			);

			contentScrollView.designViewController = _appController;

			addSubviews(contentScrollView);

			transparentOverlay = new APortableView();

			addSubviews(transparentOverlay);

			transparentOverlay.userInteractionEnabled = false;

			transparentOverlay.visible = false;

			transparentOverlay.backgroundColor = theme.uiBackgroundColor.setAlpha(.8f);

			leftButton = new LabelButtonUIViewEx();

			addSubviews(leftButton);

			styleLeftRightButton(leftButton);

			leftButton.label = UIConstants.previousButtonText;

			leftButton.visible = false;

			rightButton = new LabelButtonUIViewEx();

			addSubviews(rightButton);

			styleLeftRightButton(rightButton);

			rightButton.label = UIConstants.nextButtonText;

			rightButton.visible = false;

			var appUnits = _appController.model.settings.units;

			var diagramYAxis = new DiagramYAxis(
				_userContext.thresholds.lengthMinimumSignificantDifference,
				9,
				UIConstants.diagramYAxisWidth,
				(controller, units) => {
					var model = _appController.model;

					controller.update((-model.designForcesSpan, 0m), model.member.force.Between(-model.designForcesSpan, 0m), units);
				}
			);

			diagramYAxis.mainView.backgroundColor = theme.secondaryBackgroundColor;

			var topBendingStressDiagram = new TopBendingStressDiagramView();

			topBendingStressDiagram.designViewController = _appController;

			topBendingStressDiagram.wireEvents();

			var bottomBendingStressDiagram = new BottomBendingStressDiagramView();

			bottomBendingStressDiagram.designViewController = _appController;

			bottomBendingStressDiagram.wireEvents();

			var shearDiagram = new ShearDiagramView();

			shearDiagram.designViewController = _appController;
				
			shearDiagram.wireEvents();

			var shearStressDiagram = new ShearStressDiagramView();

			shearStressDiagram.designViewController = _appController;

			shearStressDiagram.wireEvents();

			var momentDiagram = new MomentDiagramView();

			momentDiagram.designViewController = _appController;

			momentDiagram.wireEvents();

			var slopeDiagram = new SlopeDiagramView();

			slopeDiagram.designViewController = _appController;

			slopeDiagram.wireEvents();

			var deflectionDiagram = new DeflectionDiagramView();

			deflectionDiagram.designViewController = _appController;

			deflectionDiagram.wireEvents();

			var tangentialLoadDiagram = new ShearDiagramView();

			tangentialLoadDiagram.designViewController = _appController;

			tangentialLoadDiagram.wireEvents();

			var tangentialStressDiagram = new ShearStressDiagramView();

			tangentialStressDiagram.designViewController = _appController;

			tangentialStressDiagram.wireEvents();

			var diagramStrip = new DiagramStripView {
				topBendingStressDiagram = topBendingStressDiagram,
				bottomBendingStressDiagram = bottomBendingStressDiagram,
				shearDiagram = shearDiagram,
				shearStressDiagram = shearStressDiagram,
				momentDiagram = momentDiagram,
				slopeDiagram = slopeDiagram,
				deflectionDiagram = deflectionDiagram,
				tangentialLoadDiagram = tangentialLoadDiagram,
				tangentialStressDiagram = tangentialStressDiagram
			};

			diagramStrip.create();

			diagramYAxis.setSlaveView(diagramStrip.view);

			var serviceability = new Serviceability();

			serviceability.parentViewController = _appController;

			var topToolbar = new DesignNavigationTopToolbar();

			topToolbar.designViewController = _appController;

			topToolbar.designView = this;

			var serviceabilityView = new ServiceabilityView {
				serviceabilityController = serviceability
			};

			var shearBracing = new ShearBracing();

			var shearBracingView = new ShearBracingView {
				shearBracingController = shearBracing
			};

			var flangeBracing = new FlangeBracing();

			var flangeBracingView = new FlangeBracingView {
				flangeBracingController = flangeBracing
			};

			var designLimits = new DesignLimits {
				diagramStrip = diagramStrip
			};

			var designLimitsView = new DesignLimitsView(diagramStrip) {
				designLimitsController = designLimits
			};

			var maybeDctConnection = valueOrLogNone(_appController.model.dctmax, _userContext.thresholds.forceMinimumSignificantDifference, appUnits.forceUnits, logger, "dct max");

			var maybeDcmConnection = valueOrLogNone(_appController.model.dcmax, _userContext.thresholds.momentMinimumSignificantDifference, appUnits.momentUnits, logger, "dcmax");

			var connectionCells = ListPool<Tuple<string, double?, double?>>.rent();

			if(maybeDctConnection != null)

				connectionCells.Add(
					new Tuple<string, double?, double?>(
						"DCt (max)",
						TL.dctMaxResistance(_appController.model),
						TL.adjustedDCtMax(_appController.model)
					)
				);

			if(maybeDcmConnection != null)

				connectionCells.Add(
					new Tuple<string, double?, double?>(
						"DCm (max)",
						TL.dcmMaxResistance(_appController.model),
						TL.adjustedDCmMax(_appController.model)
					)
				);

			var connectionLimits = new ConnectionLimits(
				TL.designTable(
					TV.isMember(_appController.model, _appController.model.member, appUnits),
					connectionCells.ToArray()
				)
			);

			ListPool<Tuple<string, double?, double?>>.release(connectionCells);

			var connectionLimitsView = new ConnectionLimitsView(connectionLimits);

			_appController.model.modelChange.Add(() => {

				var appUnits = _appController.model.settings.units;

				var r = TL.designTable(
					TV.isMember(_appController.model, _appController.model.member, appUnits),
					new Tuple<string, double?, double?>(
						"DCt (max)",
						TL.dctMaxResistance(_appController.model),
						TL.adjustedDCtMax(_appController.model)
					),
					new Tuple<string, double?, double?>(
						"DCm (max)",
						TL.dcmMaxResistance(_appController.model),
						TL.adjustedDCmMax(_appController.model)
					)
				);

				connectionLimitsView.rows = r;

				connectionLimits.table = r;

			});

			var bendingStrengthViews = FlangeBracingView.prototypes(_appController.model.member, s => new Limits(s), VM.bendingService(_appController.model), _userContext.thresholds, (model, load, index) => model.bendingMember.span * (1.0m + .666m * index), () => MemberModel.bendingFlexibilityRange(_appController.model.member), appUnits);

			var shearStrengthViews = FlangeBracingView.prototypes(_appController.model.member, s => new Limits(s), VM.shearService(_appController.model), _userContext.thresholds, (load, model, index) => model.member.span * (1.0m + .666m * index), () => MemberModel.shearFlexibilityRange(_appController.model.member), appUnits);

			var mediumSpacer = new jalrofen.view.SpacerView();

			mediumSpacer.spacerWidth = jalrofen.Tweak.ui.mediumSpacerHeight;

			var largeSpacer = new SpacerView();

			largeSpacer.spacerWidth = jalrofen.Tweak.ui.largeSpacerHeight;

			var reportsHeaderView = new BubbleGroupLabelView(UIConstants.designViewReportsHeaderText);
			var limitsHeaderView = new BubbleGroupLabelView(UIConstants.designViewFieldTripHeaderText);
			var deadLoadHeaderView = new BubbleGroupLabelView(UIConstants.designViewDeadLoadHeaderText);
			var liveLoadHeaderView = new BubbleGroupLabelView(UIConstants.designViewLiveLoadHeaderText);
			var connectionHeaderView = new BubbleGroupLabelView(UIConstants.designViewConnectionHeaderText);
			var bendingHeaderView = new BubbleGroupLabelView(UIConstants.designViewBendingHeaderText);
			var shearHeaderView = new BubbleGroupLabelView(UIConstants.designViewShearHeaderText);


			reportsHeaderView.labelHeight = UIConstants.bubbleGroupHeight;
			limitsHeaderView.labelHeight = UIConstants.bubbleGroupHeight;
			deadLoadHeaderView.labelHeight = UIConstants.bubbleGroupHeight;
			liveLoadHeaderView.labelHeight = UIConstants.bubbleGroupHeight;
			connectionHeaderView.labelHeight = UIConstants.bubbleGroupHeight;
			bendingHeaderView.labelHeight = UIConstants.bubbleGroupHeight;
			shearHeaderView.labelHeight = UIConstants.bubbleGroupHeight;

			var views = new System.Collections.Generic.List<IPortableView>();

			views.AddRange(ListPool<IPortableView>.shared.rent());
			views.Add(new SpacerView { spacerWidth = Tweak.ui.largeSpacerWidth });
			views.Add(topToolbar.view);
			views.Add(diagramYAxis.mainView);
			views.Add(new SpacerView { spacerWidth = Tweak.ui.largeSpacerWidth });
			views.Add(reportsHeaderView); 
			views.Add(serviceabilityView);
			views.Add(mediumSpacer);
			views.Add(deadLoadHeaderView);
			views.Add(shearBracingView);

			bendingStrengthViews.head.ForEach(view => {

				views.Add(view.headingView);

				view.limitsViews.ForEach(views.Add);

			});

			shearStrengthViews.head.ForEach(view => {

				views.Add(view.headingView);

				view.limitsViews.ForEach(views.Add);

			});

			views.Add(liveLoadHeaderView);
			views.Add(flangeBracingView);

			bendingStrengthViews.tail.ForEach(view => {

				views.Add(view.headingView);

				view.limitsViews.ForEach(views.Add);

			});

			shearStrengthViews.tail.ForEach(view => {

				views.Add(view.headingView);

				view.limitsViews.ForEach(views.Add);

			});

			views.Add(limitsHeaderView);
			views.Add(designLimitsView);

			if(connectionLimits.table.Length > 1) {

				views.Add(largeSpacer);
				views.Add(connectionHeaderView);
				views.Add(connectionLimitsView);

			}

			views.Add(new SpacerView { spacerWidth = Tweak.ui.maxSpacerWidth });

			contentScrollView.contentContainer.addRange(views);

			ListPool<IPortableView>.shared.release(views);

			numpad = new HookableNumpadView();

			_appController.numpadView = numpad;

			wireController();

			maybeResultsPanel = new ResultsPanel { designViewController = _appController };

			addSubviews(maybeResultsPanel, numpad); // the numpad in front of the results column

			_appController.sectionStresses = maybeResultsPanel;

			openLibrariesFromCards();

			_appController.recalculate(forceImmediate: false); // the screen is made: a calculation that came while it was made reached none of its views
		}

		public override void style()
		{
			leftButton.style();

			rightButton.style();
		}

		public override void wireEvents()
		{
			_userContext.screen.invalidatef.addListener(onScreenInvalidated);

			addListener(receiveTap, onLeftRightButtonTap);

			LengthUnitsBindableLabelController.setOnDisplayChange(onLengthUnitsDisplayChange);

			_appController.model.topBendingStressResults.Add(onTopBendingStressResults);

			_appController.model.bottomBendingStressResults.Add(onBottomBendingStressResults);

			_appController.model.shearResults.Add(onShearResults);

			_appController.model.deflectionResults.Add(onDeflectionResults);

			_appController.model.bottomBendingStressDiagramSeries.get.Add(onBottomBendingStressDiagramSeries);

			_appController.model.bottomBendingStressDiagramLimits.Add(onBottomBendingStressDiagramLimits);

			_appController.model.useHostNavigationTapAction.Add(onHostNavigationTap);

			logger("this.shakeController = " + jalrofen.util.any_utils.toString(shakeController));

			shakeController?.wireEvents();
		}

		public override void unwireEvents()
		{
			_userContext.screen.invalidatef.removeListener(onScreenInvalidated);

			removeListener(receiveTap, onLeftRightButtonTap);

			hookNumpadLayoutRequest.clear(handleNumpadLayoutRequest);

			LengthUnitsBindableLabelController.unsetOnDisplayChange(onLengthUnitsDisplayChange);

			_appController.model.topBendingStressResults.Remove(onTopBendingStressResults);

			_appController.model.bottomBendingStressResults.Remove(onBottomBendingStressResults);

			_appController.model.shearResults.Remove(onShearResults);

			_appController.model.deflectionResults.Remove(onDeflectionResults);

			_appController.model.bottomBendingStressDiagramSeries.get.Remove(onBottomBendingStressDiagramSeries);

			_appController.model.bottomBendingStressDiagramLimits.Remove(onBottomBendingStressDiagramLimits);

			_appController.model.useHostNavigationTapAction.Remove(onHostNavigationTap);

			contentScrollView.Scrolled = null;

			shakeController?.unwireEvents();
		}

		public override void LayoutSubviews()
		{
			object assertionFrame = this.frame;

			jalrofen.util.assertions.AssertNotNull(assertionFrame, out var checkedFrame, out var isFrameSet);

			if(!isFrameSet)

				jalrofen.util.assertions.Fail("get: " + jalrofen.util.any_utils.toString(assertionFrame));

			jalrofen.drawing.rectangle _frame = checkedFrame as rectangle? ?? jalrofen.util.assertions.Die<rectangle>("Invalid cast: " + checkedFrame?.GetType());

			layoutDesktopView(_frame);

			if(!_appController.viewsBuilt) {

				_appController.viewsBuilt = true; // the screen's first frame: the controller hands its units and notation on

				_appController.copyModelSettingsToControllers();

				_appController.invalidateScrollViewGeometryCardsCallback(null); // the cards show their values in those units

			}
		}

		void layoutDesktopView(jalrofen.drawing.rectangle _frame)
		{
			contentScrollView.frame = new rectangle(_frame.x, _frame.y, _frame.width - resultsPanelWidth, _frame.height);

			contentScrollView.onLayoutSubviews();

			maybeResultsPanel.frame = new rectangle(_frame.x + _frame.width - resultsPanelWidth, _frame.y, resultsPanelWidth, _frame.height);

			maybeResultsPanel.onLayoutSubviews();

			numpad.frame = numpad.isEditing ? new rectangle(_frame.x + _frame.width - resultsPanelWidth, _frame.y + _frame.height / 2, resultsPanelWidth, _frame.height / 2) : new rectangle(0, 0, 0, 0); // a session's numpad stands at the bottom of the results column

			if (numpad.isEditing) numpad.show(); else numpad.hide(); // outside a session the numpad is not drawn (nor exported)

			numpad.onLayoutSubviews();

			var viewportFrame = contentScrollView.viewportFrame;

			object assertionFrame = contentScrollView.scrollableContentFrame;

			jalrofen.util.assertions.AssertNotNull(assertionFrame, out var checkedContentFrame, out var isContentFrameSet);

			if(!isContentFrameSet)

				jalrofen.util.assertions.Fail("get: " + jalrofen.util.any_utils.toString(assertionFrame));

			if(checkedContentFrame is rectangle contentFrame){

				transparentOverlay.frame = new rectangle(0f, 0f, max(contentFrame.width, frame.width), max(contentFrame.height, frame.height));

			} else jalrofen.util.assertions.Die("Invalid cast: " + checkedContentFrame?.GetType());

			var scrollableFrame = contentScrollView.scrollContentFrame;

			if(scrollableFrame.right < viewportFrame.right) {

				var padding = (viewportFrame.right - scrollableFrame.right) / -2f;

#if MACOS
				var breadthf = _frame.width;
#else
				var breadthf = _frame.height;
#endif

				var zoomf = jalrofen.assertions.ensure(_appController.model.plotRenderer.zoom);

				// vertical plot padding: 1 + 2 * minZoom * ((breadthf / 2) - radius)

				var radius = sqrt(2.0 / PI * zoomf);

				const double minZoom = .125;

				var currentTx = _appController.model.plotRenderer.transform.tx;

				logger($" designview padding = {padding}");

				var halfPadding = padding / 2.0;

				var verticalPlotPadding = 1.0 + 2.0 * minZoom * ((breadthf / 2.0) - radius);

				var restx = currentTx + halfPadding - verticalPlotPadding;

				_appController.model.plotRenderer.transform.__set_tx(restx);

			}

			var leftHandX = contentScrollView.viewportContentArea.left;

			leftButton.frame = new rectangle(
				leftHandX + LeftRightButton.contentPadding,
				LeftRightButton.contentPadding,
				LeftRightButton.width,
				scrollableFrame.height - (2f * LeftRightButton.contentPadding)
			);

			var rightHandX
				  = contentScrollView.viewportContentArea.right
				- LeftRightButton.contentPadding
				- LeftRightButton.width;

			rightButton.frame = new rectangle(
				rightHandX,
				LeftRightButton.contentPadding
				+ (maybeToolPanel?.frame.height ?? 0f),
				LeftRightButton.width,
				 frame.height - (maybeToolPanel?.frame.height ?? 0f) - (2f * LeftRightButton.contentPadding)
			);

			logger("this.shakeController = " + jalrofen.util.any_utils.toString(shakeController));

			shakeController?.layout(_frame);
		}

		void layoutMobileView(jalrofen.drawing.rectangle _frame)
		{

		}

		public void shake() =>

			shakeController?.startAnimation();

		void scrollFrameIntoView(jalrofen.drawing.rectangle targetFrame)
		{
			var viewportFrame = contentScrollView.viewportFrame;

			var contentFrame = contentScrollView.scrollableContentFrame;

			var translation = contentFrame.translatedRelativeToFrame(viewportFrame);

			var targetRelativeToViewport = targetFrame.translatedRelativeToFrame(viewportFrame);

			if(targetRelativeToViewport.bottom - translation.y > contentFrame.height)

				translation.Y = targetRelativeToViewport.bottom;

			if(targetRelativeToViewport.top - translation.y < 0)

				translation.Y = targetRelativeToViewport.y;

			delayedScrollToPosition(-translation.origin);
		}

		void delayedScrollToPosition(jalrofen.vectors.Vector offset)
		{
			CoreAnimation.CATransaction.Begin();

			Action completion = () => {

				contentScrollView.positionInScrollerDimension = offset;

				logger($"designView new content pos = {contentScrollView.positionInScrollerDimension}");

			};

			CoreAnimation.CATransaction.CompletionBlock = completion;

			CoreAnimation.CATransaction.Commit();
		}

		public override void releaseFocus()
		{
			base.releaseFocus();
		}

		void update() => onLayoutSubviews(); // lays the screen out again (on the main thread): the numpad a session's start or end shows or puts away

		void handleNumpadLayoutRequest()
		{
			update();
		}

		void styleLeftRightButton(jalrofen.view.LabelButtonUIViewEx btn)
		{
			btn.mixin(_appController.model.leftRightButtonsStyleData);
		}


		public DesignView()
		{
		}

		void onScreenInvalidated()
		{
			update();
		}

		void onLeftRightButtonTap(IPortableView sender)
		{
			object maybeReportModel;

			if(sender == leftButton) {

				maybeReportModel = _appController.model.reportBrowser.previousReportModel;

			} else if(sender == rightButton) {

				maybeReportModel = _appController.model.reportBrowser.nextReportModel;

			} else {

				return;

			}

			jalrofen.util.assertions.AssertNotNull(maybeReportModel, out var reportModel, out var hasReportModel);

			if(!hasReportModel)

				jalrofen.util.assertions.Fail("getValueOrThrow(): " + jalrofen.util.any_utils.toString(maybeReportModel));

			var engineeringModel = reportModel as IMemberEngineeringModel ?? jalrofen.util.assertions.Die<IMemberEngineeringModel>("Invalid cast: " + reportModel?.GetType());

			background(nop);
		}

		void onLengthUnitsDisplayChange(ixsavo.view.beam.BindableLabelController controller, jalrofen.config.LightweightUserUnitsFacade units)
		{
			AssertForceMainQueue.perform(() => {

				_appController.model.updateBottomBendingStressDiagramLimitsIfNeeded();

				_appController.model.updateShearDiagramLimitsIfNeeded();

				_appController.model.updateDeflectionDiagramLimitsIfNeeded();

				_appController.model.updateSlopeLimits();

				_appController.model.rebuildPageInfo();

				_appController.model.plotRenderer.__markNeedsDisplay();

			});
		}

		void onTopBendingStressResults(object a)
		{
			_appController.model.rebuildPageInfoFromTopBendingResults();
		}

		void onBottomBendingStressResults(object a)
		{
			_appController.model.rebuildPageInfoFromBottomBendingResults();
		}

		void onShearResults(object a)
		{
			_appController.model.rebuildPageInfoFromShearResults();
		}

		void onDeflectionResults(object a)
		{
			_appController.model.rebuildPageInfoFromDeflectionResults();
		}

		void onBottomBendingStressDiagramSeries((global::limitstate.load_combination, ixsavo.model.calculation.full_results, ixsavo.model.design.IBeamSetupModel)[] a)
		{
			_appController.model.updateBottomBendingStressDiagramLimitsIfNeeded();

			_appController.model.rebuildPageInfo();
		}

		void onBottomBendingStressDiagramLimits(ixsavo.model.design.limits_model a)
		{
			_appController.model.updateBottomBendingStressDiagramSeriesIfNeeded();

			_appController.model.rebuildPageInfo();
		}

		void onHostNavigationTap(jalrofen.view.FocusableView excludedView)
		{
			if(excludedView is DiagramView && !leftButton.isHidden && !rightButton.isHidden) {

				logger("EXCLUDE DiagramView TAP ACTION");

				return;

			}

			releaseFocus();
		}

		void onViewportContentAreaChanged()
		{
			layoutDesktopView(contentScrollView.frame);
		}

		void showResultsPage(string resultsPageName)
		{
		}

		void onOverlayPaint(jalrofen.drawing.IGraphics g)
		{
			logger($"cwv {g}");
		}

		void onFirstDiagramTap(jalrofen.view.IPortableView a)
		{
		}

		void onSecondDiagramTap(jalrofen.view.IPortableView a)
		{
		}

		void onThirdDiagramTap(jalrofen.view.IPortableView a)
		{
		}

		void onFourthDiagramTap(jalrofen.view.IPortableView a)
		{
		}

		/// <summary>The width of the results panel at the screen's right edge.</summary>
		const double resultsPanelWidth = 320;

		/// <summary>The left and right buttons' place: their padding and width.</summary>
		static class LeftRightButton
		{
			public const double contentPadding = 8, width = 32;
		}

		/// <summary>Whether a tap on the screen (not taken by a view on it) releases the focus.</summary>
		bool releaseFocusOnTap;

		protected override void touchesEnded(touch_args args)
		{
			if(releaseFocusOnTap)
				releaseFocus();
		}

		/// <summary>The views whose taps the screen listens to: the left and right buttons.</summary>
		LabelButtonUIViewEx[] receiveTap => new[] { leftButton, rightButton };

		void addListener(LabelButtonUIViewEx[] views, Action<IPortableView> onTap)
		{
			foreach(var view in views)
				view.onClick += onTap;
		}

		void removeListener(LabelButtonUIViewEx[] views, Action<IPortableView> onTap)
		{
			foreach(var view in views)
				view.onClick -= onTap;
		}

		/// <summary>The design controller handed to the screen (PortableController.setContext) is the one it edits with.</summary>
		public override void setModel(object model)
		{
			appController = (BeamDesignViewController)model;
			base.setModel(model);
		}

		/// <summary>The value when the design has one (null: the limit does not apply to it); logged when it has none.</summary>
		static OtherProductPanel valueOrLogNone(OtherProductPanel value, double threshold, jalrofen.numerics.unit_info units, Action<string> log, string name)
		{
			if(value == null)
				log(name + ": none");
			return value;
		}

		static void logger(string message) => System.Diagnostics.Debug.WriteLine(message);

		static void background(Action work) => System.Threading.Tasks.Task.Run(work);

		static void nop()
		{
		}

		static double max(double a, double b) => Math.Max(a, b);

		static double sqrt(double v) => Math.Sqrt(v);

		const double PI = Math.PI;

		/// <summary>The design controller works in the screen's user context; the numpad edits the label the controller's numpad
		/// session is on, and asks for the layout when it starts or ends; the equations page marks that label.</summary>
		void wireController()
		{
			_appController.userContext = _userContext;

			_appController.userUnits = _userContext.units;

			_appController.notation = _userContext.numberDisplayNotation;

			_appController.flipMoment = _userContext.flipMomentSign;

			_appController.equationsView.designViewController = _appController;

			numpad.relayoutRequest = handleNumpadLayoutRequest;

			_appController.wireUpSelectionToNumpadCallback = numpad.wireUpSelectionToNumpad;

			_appController.unwireSelectionFromNumpadCallback = numpad.unwireSelectionFromNumpad;
		}

		/// <summary>The cards' library buttons open the section and material libraries over the design screen; the libraries
		/// reach the design's controller as the user's service (what a pick in them edits).</summary>
		void openLibrariesFromCards()
		{
			_userContext.AddService(_appController);
			_appController.open_cross_section_library = () => Platform.Current.UIFramework.pushActivity<DeflectionCrossSectionsActivity>(_userContext, null, new activity_props());
			_appController.openView = view => {
				if(view == view_descriptor.material_library)
					Platform.Current.UIFramework.pushActivity<MaterialActivity>(_userContext, null, new activity_props());
			};
		}
	}

}

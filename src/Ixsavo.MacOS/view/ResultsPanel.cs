/*
 * Stacks seven result pages (shear, bending moment, slope, deflection, shear stress, top and
 * bottom bending stress) and shows at most one of them at a time. create builds the pages through
 * LayoutElement, which hooks each chart page's back action to closePage, and then hides them all.
 * displayPage picks the visible page by name and lays the panel out again. The receivePropsUpdate
 * overloads fan model updates out to the pages. Solver results, diagrams and pointer results go to
 * all seven pages. Stress plots and ruler readings go to the three stress pages only, and the two
 * ruler readings are cached so they reach those pages as a pair.
 */
using System;
using CoreGraphics;
using jalrofen.base_type.ex;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.util;
using jalrofen.view;
using jalrofen.view.input;
using ixsavo.limitchecks;
using ixsavo.model;
using ixsavo.model.calculation;
using ixsavo.model.calculation.diagrams.new_diagram;
using ixsavo.model.equations;
using ixsavo.model.plots;
using ixsavo.model.solver;
using ixsavo.view.beam;
using ixsavo.view.design.onboardinghints;
using ixsavo.view.design.bottomruler;
using ixsavo.view.design.controller;
using ixsavo.view.design.equations;
using ixsavo.view.design.resultspanel.panels;
using ixsavo.view.scrollview;
using FixedSpaceLayout = ixsavo.util.geometry.FixedSpaceLayout;
using RectangleF = jalrofen.drawing.rectangle;
using System.Collections.Generic;
using System.Linq;
using jalrofen.math;

namespace ixsavo.view.design.resultspanel
{
	class ResultsPanel : PortableGroupView
	{
		/// <summary>
		/// Set only by style(userUnits, notation), which stores both before the parameterless
		/// style() runs.
		/// </summary>
		LightweightUserUnitsFacade userUnits_;
		jalrofen.app.number_display_formatting notation_;
		/// <summary>Takes the user's units and number notation and restyles the panel.</summary>
		public void style(LightweightUserUnitsFacade userUnits, jalrofen.app.number_display_formatting notation) {
			this.userUnits_ = userUnits;
			this.notation_ = notation;
			style();
		}
		BeamDesignViewController beamDesignViewController;

		public ShearPage shear;
		public MomentPage moment;
		public SlopePage slope;
		public DeflectionPage deflection;
        public ShearStressPage shearStressPage;
	    public TopBendingStressPage topBendingStressPage;
        public BottomBendingStressPage bottomBendingStressPage;

		/// <summary>
		/// The page last chosen by displayPage. A name that matches no page, such as the null that
		/// closePage passes, hides every page but leaves this unchanged.
		/// </summary>
		protected ResultPage selectedPage = null;
        /// <summary>
        /// Latest bottom-ruler reading, paired with the vertical one below. Each receivePropsUpdate
        /// for one of them rereads the other, so the stress pages get a pair only once both have
        /// arrived.
        /// </summary>
        private PlotsBottomRulerViewModel latestBottomRulerUpdate;
        private vertical_pointer_results? latestVerticalRulerUpdate;
        /// <summary>
        /// Set through onGoBack. The pages' own back action is closePage, wired in LayoutElement.
        /// </summary>
        private Action goBack;
        /// <summary>
        /// Set through enableLeftBorder and read by LayoutSubviews, so a change shows at the next
        /// layout.
        /// </summary>
        private bool leftBorderEnabled;

        public BeamDesignViewController designViewController { set { beamDesignViewController = value; } }
        public Action onGoBack { set { goBack = value; } }
		public override void create()
		{
			base.create();
            backgroundColorSource = pal.panel_background_color__darkest_color_source;

            // Pages are added as subviews in this order, which is the order layoutVertically
            // stacks them in.
            shear = LayoutElement(new ShearPage());
            moment = LayoutElement(new MomentPage());
            slope = LayoutElement(new SlopePage());
            deflection = LayoutElement(new DeflectionPage());

		    shearStressPage = LayoutElement(new ShearStressPage());
            topBendingStressPage = LayoutElement(new TopBendingStressPage());
		    bottomBendingStressPage = LayoutElement(new BottomBendingStressPage());

            // displayPage(null) matches no name, so the panel starts with every page hidden.
            closePage();

            // Draws the left border: a vertical line at x = 0 over the panel's full height, in a
            // pen built fresh by bordercolor.Get.
            onPaintOverride = (g) =>
            {
                g.DrawLine(bordercolor.Get(), 0, 0, 0, bounds.height);
            };
		}

		public override void wireEvents()
		{
			base.wireEvents();
		}

		public override void unwireEvents()
		{
			base.unwireEvents();
		}

		public override void LayoutSubviews()
		{
	        // With the left border on, the pages start 2 to the right, are 2 narrower and get no
	        // left padding; a 300 by 500 frame gives them bounds (2, 0, 298, 500). Without it they
	        // fill the panel and are padded on all four sides. The padding is 8 in either case.
	        model.panel_padding_constant padding_constant;
		    if (leftBorderEnabled)
		    {
                padding_constant = model.dimensions.panel_padding_constant(false, true, true, true);
                subviewBounds = new RectangleF(2, 0, visibleBounds.width - 2, visibleBounds.height);
            }
		    else
		    {
                padding_constant = model.dimensions.panel_padding_constant(true, true, true, true);
                subviewBounds = visibleBounds;
		    }

            FixedSpaceLayout.layoutVertically(subviews, padding_constant);
			base.LayoutSubviews();
		}

		public override void paint(IGraphics g)
		{
			base.paint(g);
		}

		/// <summary>
		/// Names match exactly and case-sensitively: shear, moment, slope, deflection, shearStress,
		/// topBendingStress, bottomBendingStress. Each page's visibility is set by its own test, so
		/// at most one page shows; any other name, null included, hides them all.
		/// </summary>
		public void displayPage(string name)
		{
            shear.setVisible(name == "shear");
            moment.setVisible(name == "moment");
            slope.setVisible(name == "slope");
            deflection.setVisible(name == "deflection");

		    shearStressPage.setVisible(name == "shearStress");
            topBendingStressPage.setVisible(name == "topBendingStress");
            bottomBendingStressPage.setVisible(name == "bottomBendingStress");

            if (name == "shear")
                selectedPage = shear;
            else if (name == "moment")
                selectedPage = moment;
            else if (name == "slope")
                selectedPage = slope;
            else if (name == "deflection")
                selectedPage = deflection;
		    else if (name == "shearStress")
		        selectedPage = shearStressPage;
		    else if (name == "topBendingStress")
		        selectedPage = topBendingStressPage;
		    else if (name == "bottomBendingStress")
		        selectedPage = bottomBendingStressPage;

            onLayoutSubviews();
        }

		public void closePage()
		{
			displayPage(null);
		}

        /// <summary>
        /// A null result array means the project has not changed, and nothing is forwarded.
        /// Otherwise all seven pages get the array and the absolute-coordinates flag.
        /// </summary>
        public void receivePropsUpdate(((SubProblem, EquationPartition)[], bool) a)
        {
            var (result, useAbsolutePlotCoords) = a;

            var project_has_changed = result != null;
            if (project_has_changed)
            {
                shear.receiveProps(result, useAbsolutePlotCoords);
                moment.receiveProps(result, useAbsolutePlotCoords);
                slope.receiveProps(result, useAbsolutePlotCoords);
                deflection.receiveProps(result, useAbsolutePlotCoords);
                shearStressPage.receiveProps(result, useAbsolutePlotCoords);
                topBendingStressPage.receiveProps(result, useAbsolutePlotCoords);
                bottomBendingStressPage.receiveProps(result, useAbsolutePlotCoords);
            }
        }
        /// <summary>
        /// A non-null diagram update goes to all seven pages. Without one, the pointer results go
        /// to them instead, even when those are null too.
        /// </summary>
        public void receivePropsUpdate((diagrams_update diag, horizontal_pointer_results? pointerResults) update)
        {
            var (diagram, pointerResults) = update;
            var project_has_changed = diagram != null;
            if (project_has_changed)
            {
                shear.receiveProps(diagram);
                moment.receiveProps(diagram);
                slope.receiveProps(diagram);
                deflection.receiveProps(diagram);
                shearStressPage.receiveProps(diagram);
                topBendingStressPage.receiveProps(diagram);
                bottomBendingStressPage.receiveProps(diagram);
            }
            else
            {
                shear.receiveProps(pointerResults);
                moment.receiveProps(pointerResults);
                slope.receiveProps(pointerResults);
                deflection.receiveProps(pointerResults);

                shearStressPage.receiveProps(pointerResults);
                topBendingStressPage.receiveProps(pointerResults);
                bottomBendingStressPage.receiveProps(pointerResults);
            }
        }

        /// <summary>
        /// A lone pointer reading is wrapped with a null diagram so the overload above forwards it
        /// through its pointer branch.
        /// </summary>
        public void receivePropsUpdate(horizontal_pointer_results? update) => receivePropsUpdate((((diagrams_update)null, update)));
        /// <summary>
        /// Caches the bottom ruler, then replays the latest vertical reading, so the stress pages
        /// still get the pair when the bottom ruler arrives second.
        /// </summary>
        public void receivePropsUpdate(PlotsBottomRulerViewModel update)
        {
            latestBottomRulerUpdate = update;
            if (latestVerticalRulerUpdate != null)
                receivePropsUpdate(latestVerticalRulerUpdate);
        }

        /// <summary>
        /// Stress plots, their maxima, limit vectors and the deflection and stress checks go
        /// unchanged to the three stress pages only.
        /// </summary>
        public void receivePropsUpdate((internal_stress_vertical_plots? sp,
            max_internal_stress_vertical_plots? maxStressPlots,
            limit_plot_vectors? limits,
            (deflection_checks deflectionChecks, stress_checks stressChecks)? limitChecks) update)
        {
            var (sp, maxStressPlots, limits, lc) = update;
            shearStressPage.receivePropsUpdate((sp, maxStressPlots, limits, lc));
            topBendingStressPage.receivePropsUpdate((sp, maxStressPlots, limits, lc));
            bottomBendingStressPage.receivePropsUpdate((sp, maxStressPlots, limits, lc));
        }

        /// <summary>
        /// The reading is always cached, even when null. It is forwarded with the bottom ruler only
        /// if one has arrived; otherwise it waits for
        /// receivePropsUpdate(PlotsBottomRulerViewModel).
        /// </summary>
        public void receivePropsUpdate(vertical_pointer_results? update)
        {
            latestVerticalRulerUpdate = update;
            if (latestBottomRulerUpdate != null)
            {
                shearStressPage.receivePropsUpdate((latestBottomRulerUpdate, update));
                topBendingStressPage.receivePropsUpdate((latestBottomRulerUpdate, update));
                bottomBendingStressPage.receivePropsUpdate((latestBottomRulerUpdate, update));
            }
        }

        public bool enableLeftBorder { set { leftBorderEnabled = value; } }

        /// <summary>
        /// Walks every subview depth-first and clears user interaction on each focusable one except
        /// excludedView. A null excludedView clears them all.
        /// </summary>
        public void triggerClearInteractionConditionally(FocusableView excludedView)
        {
            foreach (var view in subviews.depthFirstTraverse())
            {
                if (view != excludedView && view is FocusableView focusableView)
                {
                    focusableView.removeUserInteraction();
                }
            }
        }

		/// <summary>Where the pages are laid out (the panel less its left border when that is drawn).</summary>
		public rectangle subviewBounds { get; private set; }
		/// <summary>The panel's own area, from its origin.</summary>
		rectangle visibleBounds => new rectangle(0, 0, frame.width, frame.height);
		/// <summary>
		/// Hides the inherited bounds, so the paint handler's height is the frame's height.
		/// </summary>
		new rectangle bounds => visibleBounds;
		/// <summary>The panel's pages' padding: which sides have it.</summary>
		internal new static class model
		{
			/// <summary>
			/// Which sides of a page get padding, and how much; the amount defaults to 8.
			/// </summary>
			public record struct panel_padding_constant(bool left, bool top, bool right, bool bottom, double amount = 8);
			public static class dimensions
			{
				/// <summary>
				/// Always takes the default amount of 8.
				/// </summary>
				public static panel_padding_constant panel_padding_constant(bool left, bool top, bool right, bool bottom) => new(left, top, right, bottom);
			}
		}
		/// <summary>The panel's colors: the darkest panel background and its left border.</summary>
		static class pal { public static color panel_background_color__darkest_color_source => ColorExtensions.fromRGB(0.11, 0.11, 0.12); }
		static class bordercolor { public static Pen Get() => new Pen { Color = ColorExtensions.fromRGB(0.25, 0.25, 0.27) }; }
		color backgroundColorSource { set => backgroundColor = value; }
		System.Action<IGraphics> onPaintOverride { set => Paint = value; }
		/// <summary>Adds the page to the panel (its back button closes it) and gives it back.</summary>
		T LayoutElement<T>(T page) where T : IPortableView { if (page is ChartPage p) p.onGoBack = closePage; addSubviews(page); return page; }
    }
}

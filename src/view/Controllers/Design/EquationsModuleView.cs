namespace ixsavo.view.design.equations
{
    using jalrofen.config;
    using jalrofen.core.config;
    using jalrofen.drawing;
    using jalrofen.drawing.functions;
    using jalrofen.view;
    using jalrofen.view.structuredtext;
    using ixsavo.model.design;
    using ixsavo.model.equations;
    using ixsavo.view.design.controller;
    using hl = jalrofen.core.config.cs.US_Imperial_dark; using ks = jalrofen.core.config.cs.US_Imperial_dark;
    using static jalrofen.app.number_display_formatting;
    using static jalrofen.app.number_display_options;
    using static jalrofen.core.typealiases;
    using static jalrofen.drawing.functions.drawrect;
    using static jalrofen.vectors.functions.add;
    using static jalrofen.vectors.functions.subtract;
    using static ixsavo.model.design.EquationsModule;

    /// <summary>
    /// Show the equations on a single page. 
    /// For use on iPad and portrait desktop only.
    /// </summary>
    class EquationsModuleView : APortableView
    {
        /// <summary>
        /// Set by notifyPrimarySelectableValueWasBoundUsingNumpad. The page redraws so the mark
        /// follows it.
        /// </summary>
        ixsavo.view.beam.BindableLabelController boundToNumpad;
        /// <summary>The value the numpad now edits (the page marks it).</summary>
        public void notifyPrimarySelectableValueWasBoundUsingNumpad(ixsavo.view.beam.BindableLabelController controller)
        {
            this.boundToNumpad = controller;
            invalidate();
        }

        BeamDesignViewController _designViewController;

        LabelButtonUIViewEx useAbsoluteCoordsButton;

        readonly theme defaultTheme = dark.defaults;

        public BeamDesignViewController designViewController { set {} }

        theme theme => __theme;

        public override void create() { }

        public override void wireEvents() { }

        public override void unwireEvents() { }

        public override void paint(IGraphics g) { }

        public override void LayoutSubviews() { }

        /// <summary>
        /// Receive the equations to present.
        /// </summary>
        /// <param name="props"></param>
        /// <param name="usingAbsoluteCoords"></param>
        public void receiveProps((string, (string, SumArray), EquationPartition)[] props, bool usingAbsoluteCoords) { }

        /// <summary>
        /// Flips the controller's switch; the page learns the new setting through receiveProps.
        /// </summary>
        void toggleAbsoluteCoords(IPortableView sender) => _designViewController.absoluteCoordsSwitch.toggle();

        void closeClicked(IPortableView sender) => hideEquationsModule();

        /// <summary>The height of one equation row on the page: a line of the normal font with room for its subscripts.</summary>
        public static double equationRowHeight => 2 * fonts.normalFontHeight;
    }
}

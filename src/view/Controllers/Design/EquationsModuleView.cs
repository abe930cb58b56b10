using System.Linq;
using jalrofen.numerics;
using ixsavo.model.solver;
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

        public override void paint(IGraphics g) { for (int i = 0; i < rows.Length; i++) EquationsPageRender.paint(g, frame, theme, null, default, usingAbsoluteCoords, rows[i], i); }

        public override void LayoutSubviews() { }

        /// <summary>
        /// Receive the equations to present.
        /// </summary>
        /// <param name="props"></param>
        /// <param name="usingAbsoluteCoords"></param>
        public void receiveProps((string, (string, SumArray), EquationPartition)[] props, bool usingAbsoluteCoords) { rows = props; this.usingAbsoluteCoords = usingAbsoluteCoords; invalidate(); }

        void toggleAbsoluteCoords(IPortableView sender) => _designViewController.write_absolute.toggle();

        void closeClicked(IPortableView sender) => hideEquationsModule();

        /// <summary>The rows the page shows (none before a calculation), and whether x is measured from the beam's left end.</summary>
        public (string, (string, SumArray), EquationPartition)[] rows { get; private set; } = new (string, (string, SumArray), EquationPartition)[0];
        bool usingAbsoluteCoords;

        /// <summary>The equations of the ranges, a row for each range's shear, moment, slope and deflection: the range, and the
        /// quantity as its sum of terms c·ξ^i (ξ = x less the range's left end; terms that are 0 left out).</summary>
        public static (string, (string, SumArray), EquationPartition)[] rowsOf((SubProblem, EquationPartition)[] ranges) =>
            (ranges ?? new (SubProblem, EquationPartition)[0]).SelectMany(r => new[] { ("V", r.Item2.aggregate.forceCoefficients), ("M", r.Item2.aggregate.momentCoefficients),
                ("θ", r.Item2.aggregate.thetaCoefficients), ("υ", r.Item2.aggregate.deltaCoefficients) }.Select(q =>
                (r.Item2.left.value.ToString("G4") + " ≤ x ≤ " + r.Item2.right.value.ToString("G4"), (q.Item1 + " = " + sum(q.Item2), terms(q.Item2)), r.Item2))).ToArray();

        static (double c, int i)[] nonZero(NumericVector c) => c == null ? new (double, int)[0] : c.ToDoubleArray().Select((v, i) => (v, i)).Where(t => t.v != 0).ToArray();

        static string sum(NumericVector c) => nonZero(c).Length == 0 ? "0" : string.Join(" + ", nonZero(c).Select(t => t.c.ToString("G4") + (t.i == 0 ? "" : t.i == 1 ? " ξ" : " ξ^" + t.i)));

        static SumArray terms(NumericVector c) => new SumArray { elements = nonZero(c).Select(t => (StructuredText)new SumElement { isPositive = t.c >= 0,
            innerValue = new SubscriptedText { Text = System.Math.Abs(t.c).ToString("G4") + (t.i == 0 ? "" : " ξ"), Superscript = t.i > 1 ? t.i.ToString() : "" } }).ToList() };

        /// <summary>The height of one equation row on the page: a line of the normal font with room for its subscripts.</summary>
        public static double equationRowHeight => 2 * fonts.normalFontHeight;
    }
}

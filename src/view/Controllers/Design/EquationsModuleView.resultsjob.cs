namespace ixsavo.view.design.equations
{
    using System.Linq;
    using jalrofen.numerics;
    using jalrofen.view.structuredtext;
    using ixsavo.model.equations;
    using ixsavo.model.solver;

    partial class EquationsModuleView
    {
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
    }
}

using System.Collections.Generic;
using ixsavo.model.solver;

namespace ixsavo.solver
{
    /// <summary>
    /// Numbers the global degrees of freedom: each node has its deflection "y{i}" and its rotation "θ{i}"; a node
    /// that releases the moment (a Gerber joint) has a rotation for each side instead, "θ{i}L" and "θ{i}R". It also
    /// records which are prescribed (supports, with their settlement; fixed supports' rotations) and the springs.
    /// </summary>
    class MatrixLoader
    {
        private readonly Dictionary<string, int> map;

        public MatrixLoader()
        {
            map = new Dictionary<string, int>();
        }

        public int dofCount => map.Count;
        /// <summary>Per degree of freedom: it is prescribed, at this value.</summary>
        public bool[] prescribed;
        public double[] prescribedValues;
        /// <summary>Per degree of freedom: spring constant, and the deflection of the spring's base.</summary>
        public double[] springConstant;
        public double[] springBase;

        public IReadOnlyDictionary<string, int> addresses => map;

        int add(string key)
        {
            // Adding is idempotent. Indices follow first insertion, so the order is y0, θ0, y1,
            // θ1…, with the L and R rotations in place of θ at a releasing node.
            if (!map.TryGetValue(key, out var i)) { i = map.Count; map[key] = i; }
            return i;
        }

        public static string deflectionKey(int node) => "y" + node;
        /// <summary>
        /// Without a release, leftSide is ignored and both sides share one key.
        /// </summary>
        public static string rotationKey(int node, bool releases, bool leftSide) => releases ? "θ" + node + (leftSide ? "L" : "R") : "θ" + node;

        /// <summary>Numbers the degrees of freedom of the nodes and gives each span its <see cref="SubProblem.globalMatrixAddresses"/>.</summary>
        public void load(SubProblem[] subProblems, ConstraintPrimitive[] nodes)
        {
            map.Clear();
            int last = nodes.Length - 1;
            for (int i = 0; i < nodes.Length; ++i) {
                // Only inner nodes release. A Gerber flag on the first or last node still gives a
                // single rotation.
                bool releases = nodes[i].isGerber && i > 0 && i < last;
                add(deflectionKey(i));
                if (releases) { add(rotationKey(i, true, true)); add(rotationKey(i, true, false)); }
                else add(rotationKey(i, false, false));
            }
            for (int s = 0; s < subProblems.Length; ++s) {
                // These must use the same rule as the numbering above, or the lookup fails with a
                // missing key. Example: with three nodes and node 1 releasing, span 0 uses θ1L and
                // span 1 uses θ1R. This needs nodes.Length = subProblems.Length + 1.
                bool relL = nodes[s].isGerber && s > 0 && s < last;
                bool relR = nodes[s + 1].isGerber && s + 1 > 0 && s + 1 < last;
                subProblems[s].globalMatrixAddresses = new[] {
                    map[deflectionKey(s)], map[rotationKey(s, relL, false)],
                    map[deflectionKey(s + 1)], map[rotationKey(s + 1, relR, true)],
                };
            }

            int n = map.Count;
            // The arrays are recreated on every load, sized to the new count.
            prescribed = new bool[n];
            prescribedValues = new double[n];
            springConstant = new double[n];
            springBase = new double[n];
            for (int i = 0; i < nodes.Length; ++i) {
                var c = nodes[i];
                int y = map[deflectionKey(i)];
                // A restrained deflection takes precedence over a spring. A spring counts only
                // with a positive constant, and prescribedDeflection serves as its base.
                if (c.restrainsDeflection) {
                    prescribed[y] = true;
                    prescribedValues[y] = c.prescribedDeflection;
                } else if (c.isSpring && c.springConstant > 0) {
                    springConstant[y] = c.springConstant;
                    springBase[y] = c.prescribedDeflection;
                }
                // Clamping fixes every rotation key of the node, both sides when it releases.
                // Rotations are always prescribed as 0.
                if (c.restrainsRotation)
                    foreach (var kv in map)
                        if (kv.Key == "θ" + i || kv.Key == "θ" + i + "L" || kv.Key == "θ" + i + "R") {
                            prescribed[kv.Value] = true;
                            prescribedValues[kv.Value] = 0;
                        }
            }
        }
    }
}

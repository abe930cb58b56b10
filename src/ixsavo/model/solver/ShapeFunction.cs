using jalrofen.numerics;

namespace ixsavo.model.solver {
    /// <summary>
    /// The homogeneous part of a span's deflection: the slope and deflection it starts with at its left end
    /// (nodalDisplacements = [y1, θ1, y2, θ2], y up, θ counterclockwise), contributing θ(x) = θ1 and
    /// y(x) = y1 + θ1 (x - left) to the span's equations.
    /// </summary>
    internal class ShapeFunction : ReactionPrimitive {
        public NumericVector nodalDisplacements; // D
        public double L; //the full-beam length (necessary to know where Dij ends on the next shapefunction op)
        public double EI; // to convert moment to curvature for magnification

        /// <summary>
        /// loadType is a shape function here, so isForce, isMoment and isDistributed are all false,
        /// and resultantForce and momentAbout both return 0.
        /// </summary>
        public ShapeFunction() {
            isBeamWeight = true;
            loadType = LoadTypes.SHAPE_FUNCTION;
        }

        public NumericValue startDeflection => nodalDisplacements[0];
        public NumericValue startRotation => nodalDisplacements[1];
    }
}

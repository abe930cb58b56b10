using jalrofen.numerics;

namespace ixsavo.model.solver {
    internal class ShapeFunction : ReactionPrimitive {
        public NumericVector nodalDisplacements; // D
        public double L; //the full-beam length (necessary to know where Dij ends on the next shapefunction op)
        public double EI; // to convert moment to curvature for magnification

        public ShapeFunction() {
            isBeamWeight = true;
        }
    }
}

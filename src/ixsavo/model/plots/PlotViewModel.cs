using jalrofen.numerics;
using jalrofen.vectors;

namespace ixsavo.model.plots {
    /// <summary>
    /// Value type: assignment copies every field, but copies still share the same
    /// autoCriticalPoints array.
    /// </summary>
    internal struct plot_view_model {
        public double _xscale;
        public double _yscale;
        public double xMin;
        public double xMax;
        public string unitSemantic;
        public NumericValue ymin; //automatically adjust this to become the lowest point.
        public NumericVector[] autoCriticalPoints;
        public Vector normalizedXPath; //{ x: -0.4426, y: 2.9887 }, { x: -0.403004, y: 3.1287 }...]
        public Vector normalizedYPath; //{ x: -0.526, y: 2.068 }, { x: -0.526, y: 0 }]
        public Vector normalizedAxis;  //[{ x: -0.4978, y: -0.0181 }, { x: 7.75, y: -0.0181 }]
        public Vector plotXEndPoints;  //[{ x: -0.4978, y: 1.4881 }, { x: 7.75, y: 1.4881 }],

        public Vector arrowGridXNormalized;
        public Vector arrowGridYNormalized;
        public Bector arrowGridSign;

        /// <summary>
        /// Recomputed on each read, so changing unitSemantic changes the units returned here.
        /// </summary>
        public unit_info internalUnits => unit_info.NORMALIZED. withTreatment(unitSemantic);
    }
}

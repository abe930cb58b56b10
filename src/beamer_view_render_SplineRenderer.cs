using jalrofen.vectors;
using System.Runtime.CompilerServices;

namespace beamer.view.render {
    /// <summary>
    /// Renders quadrilaterals based on a supplied deflection vector.
    /// </summary>
    class QuadRenderer {

        public readonly Vector xVector, yVector;

        /// <summary>
        /// xVector is the x axis turned by the rotation that takes the deflection onto +y. yVector
        /// is the y axis turned by the rotation that takes it onto +x.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public QuadRenderer(Vector deflectionVector) {
                // rotate a page so that the Y axis is gravity
                var x = Quaternion.fromTo(deflectionVector, Vector.YAxis()) * Vector.XAxis();
                xVector = x;

                // rotate a page so that the X axis is gravity
                var y = Quaternion.fromTo(deflectionVector, Vector.XAxis()) * Vector.YAxis();
                yVector = y;
            }
        }
}

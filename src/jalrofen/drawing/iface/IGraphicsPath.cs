using jalrofen.vectors;

namespace jalrofen.drawing {
    /// <summary>
    /// A path an <see cref="IGraphics"/> draws or fills: GraphicsPath (a list of points) or VectorGraphicsPath
    /// (a vector of x and a vector of y coordinates).
    /// </summary>
    internal interface IGraphicsPath {
        FillMode FillMode { get; set; }
        /// <summary>
        /// GraphicsPath reads each Vector as one point, while VectorGraphicsPath reads them as
        /// coordinate lists.
        /// </summary>
        void AddLines(Vector x, Vector y);
        void CloseFigure();
    }
}

namespace jalrofen.drawing {
    /// <summary>
    /// Receives the operations a <see cref="ComplexPath"/> recorded, on a native path.
    /// </summary>
    internal interface INativeComplexPathAdapter {
        void moveTo(double x, double y);
        void lineTo(double x, double y);
        /// <summary>
        /// The arc is centred at (x, y) and runs from startAngle to endAngle in the given
        /// direction.
        /// </summary>
        void addArc(double x, double y, double radius, double startAngle, double endAngle, bool clockwise);
    }
}

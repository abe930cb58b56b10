namespace jalrofen.drawing {
    internal partial struct rectangle {
        public double area => Width * Height;
    }
}

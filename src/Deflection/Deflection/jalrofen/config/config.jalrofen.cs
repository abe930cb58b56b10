using jalrofen.drawing;

namespace jalrofen.config {
    struct stylesheet {
        public color? BackgroundColor;
		public color? ForegroundColor;
		public color? SoftForegroundColor;
		public jalrofen.drawing.Font Font;
		public Pen Border;
		public double? cornerRadius;
    }
}

using System;

namespace jalrofen.drawing {
    internal partial struct rectangle {
        /// <summary>The largest rectangle of the given aspect ratio (width / height) centred in this one.</summary>
        public rectangle aspectFit(double aspectRatio) {
            var w = Math.Min(Width, Height * aspectRatio);
            var h = w / aspectRatio;
            return new rectangle(X + (Width - w) / 2, Y + (Height - h) / 2, w, h);
        }
    }
}

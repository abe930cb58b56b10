using System;
using jalrofen.drawing;

namespace ixsavo.view.beam
{
    // Measures label text the way the beam view draws it, for the purpose it was opened for.
    internal class label_measure_context : IDisposable
    {
        readonly Font font;

        public label_measure_context(Font font)
        {
            this.font = font;
        }

        public size MeasureString(string text) => new size(GraphicsShorthands.measureText(text, font));

        public void Dispose() { }
    }
}

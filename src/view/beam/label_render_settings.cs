using System;
using jalrofen.drawing;

namespace ixsavo.view.beam {
	// The pen a label is drawn with.
	internal class label_render_settings {
		public Pen strokePen;
	}
}

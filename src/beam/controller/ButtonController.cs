/*
 * Base for touchable buttons on the beam view. Each button has a screen location and size and
 * draws itself. Its single hit region is the rectangle starting at Location and spanning Size.
 * Drags do nothing unless a subclass overrides them, and UpdateDrag reports false.
 */
using jalrofen.vectors;
using ixsavo.mode_interface;
using jalrofen.app.mode.view;
using jalrofen.mode.view;
using jalrofen.drawing;
using jalrofen.view;
using ixsavo.view.beam.controller;

namespace ixsavo.view.beam {
	internal abstract class ButtonController : ITouchableController {
		public Vector Location;
		public Vector Size;
		public double screenScale;
		
		public abstract void Draw(IGraphics g);
		public virtual void beginDraggingState(Vector location, Vector velocity) {}
		public virtual void endDraggingState() {}
		public virtual bool UpdateDrag(Vector location, Vector velocity) { return false; }
		public rectangle[] getPrimaryHitRegions() { return new [] { new rectangle(Location.x, Location.y, Size.x, Size.y) }; }
	}
}

using System;
using System.Linq;
using AppKit;
using jalrofen.drawing;
using jalrofen.vectors;

namespace jalrofen.view
{
	/// <summary>The pointer over the view, and the cursor it asks for.</summary>
	class MouseEvent : view_event
	{
		public enum MOUSE_CURSOR_SET { ARROW, POINTING_HAND }
		public MOUSE_CURSOR_SET cursorSet;

		public void setCursor(NSCursor cursor, IPortableView source, Vector location) => cursor.Set();
	}
}

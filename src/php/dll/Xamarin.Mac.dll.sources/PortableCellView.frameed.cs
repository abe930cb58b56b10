using jalrofen.core.config;
using jalrofen.drawing;

namespace jalrofen.view
{
	// The rectangle slicing a panel with a header row lays itself out with (FrameToolPanel).
	internal partial class PortableCellView
	{
		/// <summary>Grows the rectangle by the amount on every side (a negative amount shrinks it).</summary>
		public static void expandRectangle(ref rectangle frame, double amount)
		{
			frame = new rectangle(frame.X - amount, frame.Y - amount, frame.Width + 2 * amount, frame.Height + 2 * amount);
		}

		/// <summary>Cuts <paramref name="width"/> off the left of <paramref name="rest"/> into <paramref name="left"/>.</summary>
		public static void cutLeftRectangle(ref rectangle left, ref rectangle rest, double width)
		{
			left = new rectangle(rest.X, rest.Y, width, rest.Height);
			rest = new rectangle(rest.X + width, rest.Y, rest.Width - width, rest.Height);
		}

		/// <summary>A panel with a header row: the background takes the frame, the content what lies below the header;
		/// returns the header row (headerHeight high, less its top, right, bottom and left margins), its content labelHeight at most.</summary>
		public static rectangle layoutHeader(theme theme, ref rectangle backgroundCell, ref rectangle contentCell, rectangle frame,
			double labelHeight, double headerHeight, double top, double right, double bottom, double left,
			ViewRole backgroundRole, ViewRole headerRole, ViewRole contentRole)
		{
			backgroundCell = frame;
			contentCell = new rectangle(frame.X, frame.Y + headerHeight, frame.Width, System.Math.Max(0, frame.Height - headerHeight));
			var h = System.Math.Min(labelHeight, headerHeight - top - bottom);
			return new rectangle(frame.X + left, frame.Y + top, frame.Width - left - right, h);
		}
	}
}

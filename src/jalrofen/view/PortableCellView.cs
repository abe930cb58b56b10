using jalrofen.core.config;
using System.Collections.Generic;
using global::beamer.crosssection.info;
namespace jalrofen.view
{
	using System;
	using System.Diagnostics;
	using jalrofen.util;
	using jalrofen.drawing;
	using jalrofen.config;
	using jalrofen.xrpc;

	/// <summary>
	/// A list cell: its texts and look go to the native cell, while selection and clicks stay here.
	/// </summary>
	internal class PortableCellView : PortableStrongReferenceView<INativeCellView>
	{
		public string Text
		{
			set
			{
				// The value is captured now and reaches the native cell when async runs it, not at
				// once.
				async(() => {
					nativeView.text = value;
				});
			}
		}
		
		public string DetailText
		{
			set
			{
				async(() => {
					nativeView.detailText = value;
				});
			}
		}

		public color TextColor
		{
			set
			{
				async(() => {
					nativeView.textColor = value;
				});
			}
		}
		
		public color DetailTextColor
		{
			set
			{
				async(() => {
					nativeView.detailTextColor = value;
				});
			}
		}
		
		public Font Font
		{
			set
			{
				async(() => {
					nativeView.font = value;
				});
			}
		}
		
		public Font DetailFont
		{
			set
			{
				async(() => {
					nativeView.detailFont = value;
				});
			}
		}
		
		public bool AdjustsFontSizeToFitWidth
		{
			set
			{
				async(() => {
					nativeView.adjustsFontSizeToFitWidth = value;
				});
			}
		}
		
		/// <summary>What a click and a double click (a second click within half a second) on the cell do; whether it shows as selected.</summary>
		public Action onClick;
		public Action onDoubleClick;
		/// <summary>
		/// Setting it redraws the cell. alwaysSelected sets the same flag without redrawing.
		/// </summary>
		public bool isselected { get { return isSelected; } set { isSelected = value; invalidate(); } }
		/// <summary>Whether the cell draws as selected whatever its state (a design card); the view its background is.</summary>
		protected bool alwaysSelected { get { return isSelected; } set { isSelected = value; } }
		public PortableCellView backgroundView => this;

		/// <summary>
		/// Starts at DateTime.MinValue, so the first click is never a double click.
		/// </summary>
		DateTime lastClick;

		public override void trigger()
		{
			var now = DateTime.UtcNow;
			// Within half a second the double-click action runs instead of the click, not as well.
			// Clicks at 0, 0.3 and 0.6 s give click, double, double. Without onDoubleClick a quick
			// second click is a plain click.
			if (onDoubleClick != null && (now - lastClick).TotalSeconds < 0.5)
				onDoubleClick();
			else if (onClick != null)
				onClick();
			// Updated on every trigger, including one taken as a double click.
			lastClick = now;
			base.trigger();
		}

		public override void create()
		{
			base.create();
		}

		/// <summary>Told of each cell made after this one (generate).</summary>
		public Action<PortableCellView> onGenerate { get; set; }

		/// <summary>A new cell like this one (like()), for a list whose cellGenerator this is.</summary>
		public PortableCellView generate()
		{
			// Needs a public parameterless constructor on the cell's class; Activator throws
			// MissingMethodException without one.
			var cell = like();
			// Only this cell's handler is told. The new cell's own onGenerate is not set here.
			onGenerate?.Invoke(cell);
			return cell;
		}

		/// <summary>A new cell of this one's class; a class with settings of its own copies them.</summary>
		protected virtual PortableCellView like() => (PortableCellView)Activator.CreateInstance(GetType());

		// The rectangle slicing a panel with a header row lays itself out with (FrameToolPanel).
		/// <summary>Grows the rectangle by the amount on every side (a negative amount shrinks it).</summary>
		public static void expandRectangle(ref rectangle frame, double amount)
		{
			// (10, 10, 100, 40) grown by 5 gives (5, 5, 110, 50).
			frame = new rectangle(frame.X - amount, frame.Y - amount, frame.Width + 2 * amount, frame.Height + 2 * amount);
		}

		/// <summary>Cuts <paramref name="width"/> off the left of <paramref name="rest"/> into <paramref name="left"/>.</summary>
		public static void cutLeftRectangle(ref rectangle left, ref rectangle rest, double width)
		{
			// rest (0, 0, 100, 20) cut by 30 gives left (0, 0, 30, 20) and rest (30, 0, 70, 20). A
			// width over rest's leaves rest with a negative width.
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
			// The content height stops at 0 when the header is taller than the frame. Frame height
			// 100 with header 40 gives 60.
			contentCell = new rectangle(frame.X, frame.Y + headerHeight, frame.Width, System.Math.Max(0, frame.Height - headerHeight));
			// Header 40 with margins 8 and 8 leaves 24: a label of 20 keeps 20, one of 30 gets 24.
			var h = System.Math.Min(labelHeight, headerHeight - top - bottom);
			return new rectangle(frame.X + left, frame.Y + top, frame.Width - left - right, h);
		}

		/// <summary>Shows a category of sections: its description, how many sections it holds, on the background given.</summary>
		public void receiveProps(List<ShapeInfo> rows, string category, color background, string description)
		{
			// Only a null description falls back to the category; an empty one stays empty.
			Text = description ?? category;
			// rows must not be null; the count is all that is shown of them.
			DetailText = $"{rows.Count}";
			async(() => nativeView.backgroundColor = background);
		}

		/// <summary>The row the cell shows.</summary>
		public new object model => base.model;

		/// <summary>Shows the row in the cell.</summary>
		public void setCell(object row) => setModel(row);

		/// <summary>Draws the cell as selected: the theme's selected background, the text in <paramref name="textColor"/>.</summary>
		public void setButtonViewStatesBySelection(jalrofen.core.config.theme theme, color textColor)
		{
			// Goes through the TextColor setter, so it too reaches the native cell through async.
			TextColor = textColor;
			async(() => nativeView.backgroundColor = theme.selected.background);
		}
	}
}

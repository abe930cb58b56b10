namespace jalrofen.view
{
	// What the load editor (LoadEditView) lays its inputs out and shows them by: the frame's size, the frame set
	// from its parts, hiding and showing, whether the view takes input, and where its text starts.
	internal abstract partial class APortableView<N>
	{
		public double Width => frame.Width;
		public double Height => frame.Height;

		/// <summary>The height the view was given (its frame's).</summary>
		public double SizeHeight => frame.Height;

		public void SetFrame(double x, double y, double width, double height) => frame = new jalrofen.drawing.rectangle(x, y, width, height);

		/// <summary>The frame within the parent view (the frames of this layer are the parent's coordinates).</summary>
		public void setParentRelativeFrame(double x, double y, double width, double height) => SetFrame(x, y, width, height);

		/// <summary>Hides or shows the view: at once when it has its native view, else once it is given.</summary>
		public void hide() => whenNative(() => hidden = true);
		public void show() => whenNative(() => hidden = false);

		void whenNative(System.Action action)
		{
			if (_nativeView != null)
				action();
			else
				(maybeQueuedActions ??= new System.Collections.Generic.List<System.Action>()).Add(action);
		}

		public void setNeedsLayout() => relayout();

		/// <summary>Whether the view takes the user's input.</summary>
		public virtual bool enabled { get; set; } = true;

		/// <summary>Where the view's text starts, from its left edge.</summary>
		public double textX { get; set; }
	}
}

using jalrofen.config;

namespace jalrofen.view
{
	/// <summary>How a view fills its parent's width.</summary>
	internal enum FillPolicy
	{
		WRAP_CONTENT,
		MATCH_PARENT
	}

	// What a view is laid out and styled by when a card builds its rows (the limits card, the load editor): its style state, fill, sizes, primary style.
	internal abstract partial class APortableView<N>
	{
		/// <summary>The style state the view is in (ColorSpecification.StateNormal, ...).</summary>
		public int StyleID { get; set; }

		public FillPolicy FillPolicy { get; set; }

		/// <summary>The height and width the view is laid out with; the width it asks for.</summary>
		public double LayoutHeight { get; set; }
		public double LayoutWidth { get; set; }
		public double SizeWidth { get; set; }

		/// <summary>The style the view is drawn with.</summary>
		public stylesheet PrimaryStyle { get; set; }

		/// <summary>Where the view's content stands scrolled (from its top).</summary>
		public double ContentScrollPosition { get; private set; }

		/// <summary>Adds a child view (a card building its rows before base.create(): this view is made first).</summary>
		public void add(IPortableView child) { nativeInit(() => { }); addSubviews(child); }

		/// <summary>The frame's left and right edges and its height (the forms the home screen's views lay out by).</summary>
		public double frameMinX => frame.x;
		public double frameMaxX => frame.x + frame.width;
		public double frameHeight => frame.height;

		/// <summary>Adds the child views (the form the home screen's views use).</summary>
		public void Add(params IPortableView[] children) => addSubviews(children);

		/// <summary>The frame as {x, y, width, height}, as the home cards set it: given to the native view once the view has one.</summary>
		public double[] bounds
		{
			get { return _nativeView == null ? new double[4] : new[] { frame.x, frame.y, frame.width, frame.height }; }
			set
			{
				var r = new jalrofen.drawing.rectangle(value[0], value[1], value[2], value[3]);
				if (_nativeView != null)
					frame = r;
				else
					(maybeQueuedActions ??= new System.Collections.Generic.List<System.Action>()).Add(() => frame = r);
			}
		}

		/// <summary>Runs <paramref name="action"/> when the view is clicked (triggered); unwireAction takes it off again.</summary>
		public void wireAction(System.Action<IPortableView> action) => Action = action;
		public void unwireAction(System.Action<IPortableView> action) { if (_action == action) Action = null; }

		/// <summary>Scrolls the view's content to <paramref name="y"/> from its top.</summary>
		/// <summary>Whether the view takes touches (when not, they pass through to what is behind it).</summary>
		public bool AllowsInteraction { set => clickThroughBackground = !value; }

		public void SetContentScrollPosition(double y)
		{
			ContentScrollPosition = y;
			invalidate();
		}
	}
}

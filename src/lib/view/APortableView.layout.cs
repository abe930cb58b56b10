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

		/// <summary>Adds a child view.</summary>
		public void add(IPortableView child) => addSubviews(child);

		/// <summary>Scrolls the view's content to <paramref name="y"/> from its top.</summary>
		public void SetContentScrollPosition(double y)
		{
			ContentScrollPosition = y;
			invalidate();
		}
	}
}

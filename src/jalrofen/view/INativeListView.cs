namespace jalrofen.view
{
	/// <summary>
	/// The native side of a list: it shows one cell per entry, grouped under their categories, made and
	/// filled by its PortableListView.
	/// </summary>
	interface INativeListView<CATEGORY, T> : INativeView
	{
		/// <summary>
		/// Each entry is its category, its key (the one scrollToRow finds it by) and its value.
		/// </summary>
		void submitData(System.ValueTuple<CATEGORY, string, T>[] src);
		void scrollToRow(string key, bool animated);

		// How the list scrolls: whether it does, shows its scroller, bounces at its ends; the space around its rows; where it stands.
		bool ScrollEnabled { set; }
		bool ScrollIndicatorVisible { set; }
		bool AlwaysBounceVertical { set; }
		bool Bounces { set; }
		Thickness ContentInset { set; }
		/// <summary>
		/// The offset of the content from its top.
		/// </summary>
		void SetContentScrollPosition(double y);
	}
}

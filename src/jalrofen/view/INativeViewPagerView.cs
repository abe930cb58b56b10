using System;

namespace jalrofen.view
{
	/// <summary>
	/// The native side of a pager: it shows its pages side by side, one at a time, and tells when it moved to another.
	/// </summary>
	interface INativeViewPagerView : INativeView
	{
		/// <summary>
		/// Each is told which page it concerns: one after a scroll, the other after the user
		/// handled the pager.
		/// </summary>
		Action<IPortableView> Scrolled { set; }
		Action<IPortableView> UserInteracted { set; }
		void setPages(IScrollTabPage[] pages);
		void scrollToPage(IScrollTabPage page, bool animated);
	}
}

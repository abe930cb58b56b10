using System;
using jalrofen.vectors;

namespace jalrofen.view
{
	/// <summary>
	/// A view whose content is larger than itself and scrolls in it. When scrolled to the end it
	/// may load more (updateHandler, or updateLoader by steps of updateStep up to updateLimit).
	/// </summary>
	interface PortableScrollView : IPortableView
	{
		/// <summary>
		/// contentOffset is the offset from the last onScrolled; contentSize is the extent the
		/// content scrolls over.
		/// </summary>
		Vector contentOffset { get; }
		Vector contentSize { get; }
		int? updateLimit { get; set; }
		int updateStep { get; }
		Action<int> updateHandler { get; }
		Action<int, Action, Action<NativeReloader>> updateLoader { get; set; }
		NativeReloader reloader { set; }

		/// <summary>
		/// Called with each new offset. The implementation keeps the offset for contentOffset
		/// before it notifies its listener.
		/// </summary>
		void onScrolled(Vector offset);
	}

	/// <summary>
	/// Loads a scroll view's content again, as its loader last did.
	/// </summary>
	delegate void NativeReloader();
}

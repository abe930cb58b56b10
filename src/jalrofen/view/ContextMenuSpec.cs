using System.Collections.Generic;
using AppKit;
using CoreGraphics;
using jalrofen.services;

namespace jalrofen.view
{
	/// <summary>A context menu a view was given under the id (PortableListView.registerContextMenu); opening it sends the analytics event of that name.</summary>
	class ContextMenuSpec
	{
		/// <summary>The view that holds the menu of each id.</summary>
		internal static readonly Dictionary<string, NSView> views = new Dictionary<string, NSView>();

		public string id { get; }

		public ContextMenuSpec(string id)
		{
			this.id = id;
		}

		/// <summary>Sends the event (with what it tells of the item) and opens the menu at its view.</summary>
		public void submitContextMenu(object analyticsContext)
		{
			// Throws KeyNotFoundException when no view was registered under the id, before any
			// event is sent.
			var view = views[id];
			// The event goes out before the menu opens.
			AnalyticsService.Current.pushEvent(id, analyticsContext);
			// Opens at x 0 and y the view's height, in the view's own coordinates.
			view.Menu.PopUpMenu(null, new CGPoint(0, view.Frame.Height), view);
		}
	}
}

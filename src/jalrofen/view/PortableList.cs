using System;
using System.Collections.Generic;
using System.Linq;
using AppKit;
using jalrofen.drawing;
using jalrofen.image;
using jalrofen.model;
using jalrofen.model.data;
using jalrofen.model.drawgram;
using jalrofen.quack;
using jalrofen.threading;
using jalrofen.value;
using jalrofen.vectors;
using jalrofen.packing;

namespace jalrofen.view
{
	class PortableListView<CATEGORY, T> : APortableView<INativeListView<CATEGORY, T>>
	{
		System.Action<PortableCellView, T> _onRowClicked;
		public System.Action<PortableCellView, T> onRowClicked
		{
			get
			{
				return _onRowClicked;
			}
			set
			{
				_onRowClicked = value;
			}
		}
		
		System.Action _onSelectionClearedByUser;
		public System.Action onSelectionClearedByUser
		{
			set
			{
				_onSelectionClearedByUser = value;
			}
		}
		
		System.Action<IPortableView> _userInteracted;
		public System.Action<IPortableView> UserInteracted
		{
			set
			{
				_userInteracted = value;
			}
		}

		/// <summary>
		/// Both generators return null for every category until one is set, so neither is null
		/// before then.
		/// </summary>
		System.Func<CATEGORY, IPortableStrongReferenceView> _headerGenerator = (CATEGORY category) => null;
		public System.Func<CATEGORY, IPortableStrongReferenceView> HeaderGenerator
		{
			get
			{
				return _headerGenerator;
			}
			set
			{
				_headerGenerator = value;
			}
		}

		System.Func<CATEGORY, IPortableStrongReferenceView> _footerGenerator = (CATEGORY category) => null;
		public System.Func<CATEGORY, IPortableStrongReferenceView> FooterGenerator
		{
			set
			{
				_footerGenerator = value;
			}
		}

		System.Func<PortableListView<CATEGORY, T>, T, IPortableStrongReferenceView> _createCell;
		public System.Func<PortableListView<CATEGORY, T>, T, IPortableStrongReferenceView> CreateCell
		{
			get
			{
				return _createCell;
			}
			set
			{
				_createCell = value;
			}
		}

		System.Func<IPortableStrongReferenceView, T, int, bool> _updateCell;
		public System.Func<IPortableStrongReferenceView, T, int, bool> UpdateCell
		{
			get
			{
				return _updateCell;
			}
			set
			{
				_updateCell = value;
			}
		}

		System.Action<string /*the action*/, T /*the item clicked that the action was selected for*/> _handleContextAction;
		public System.Action<string /*the action*/, T /*the item clicked that the action was selected for*/> handleContextAction
		{
			get
			{
				return _handleContextAction;
			}
			set
			{
				_handleContextAction = value;
			}
		}

		ContextAction[] _contextHandlers;
		public ContextAction[] contextHandlers
		{
			get
			{
				return _contextHandlers;
			}
			set
			{
				_contextHandlers = value;
			}
		}

		PortableCellView _cellGenerator;
		/// <summary>The cell the list's new cells are made after (PortableCellView.generate), for UpdateCell to fill.</summary>
		public PortableCellView cellGenerator
		{
			get
			{
				return _cellGenerator;
			}
			set
			{
				_cellGenerator = value;
				// This replaces CreateCell. A CreateCell set later overrides the generator, and
				// setting the generator again overrides CreateCell.
				CreateCell = (list, item) => value.generate();
			}
		}

		readonly Dictionary<string, System.Action<string, INativeView>> contextMenuCallbacks = new Dictionary<string, System.Action<string, INativeView>>();
		readonly List<NSView> contextMenuViews = new List<NSView>();

		/// <summary>Adds the command to the list's context menus: choosing it calls the callback with the command and the view the menu is on.</summary>
		public void registerContextMenuCallback(string commandId, System.Action<string, INativeView> callback)
		{
			// There is one callback per command, and registering a command again replaces its
			// callback. Menus built before keep the old callback.
			contextMenuCallbacks[commandId] = callback;
		}

		/// <summary>Gives the view a context menu of the registered commands, as the menu of the id (ContextMenuSpec opens it).</summary>
		public void registerContextMenu(string id, INativeView sourceView)
		{
			// sourceView must be an NSView; any other INativeView throws InvalidCastException
			// here.
			var view = (NSView)sourceView;
			// A fresh menu is built on each call, so it holds exactly the commands registered so
			// far.
			view.Menu = new NSMenu(id);
			foreach (var entry in contextMenuCallbacks)
				view.Menu.AddItem(new NSMenuItem(entry.Key, (sender, e) => entry.Value(entry.Key, sourceView)));
			// A second view under the same id replaces the first in ContextMenuSpec.views.
			// DestroyContextMenusIfNecessary then takes the first view's menu away.
			ContextMenuSpec.views[id] = view;
			contextMenuViews.Add(view);
		}

		/// <summary>Takes the context menus off the views given them before, which no id holds any more.</summary>
		public void DestroyContextMenusIfNecessary()
		{
			// ToArray fixes the difference first, because the loop removes from contextMenuViews
			// while it runs.
			foreach (var view in contextMenuViews.Except(ContextMenuSpec.views.Values).ToArray())
			{
				view.Menu = null;
				contextMenuViews.Remove(view);
			}
		}

		/// <summary>The corner radius of the rows' drag grips.</summary>
		public double gripCornerRadius { get; set; }

		/// <summary>The native list the rows scroll in.</summary>
		protected INativeListView<CATEGORY, T> collectionView => nativeView;

		public void scrollToRow(string key, bool animated)
		{
			async(() =>
			{
				nativeView.scrollToRow(key, animated);
			});
		}

		public void setSource(System.ValueTuple<CATEGORY /*category title*/, string /*key*/, T /*item*/>[] src)
		{
			async(() =>
			{				
				nativeView.submitData(src);
			});
		}
	}
}

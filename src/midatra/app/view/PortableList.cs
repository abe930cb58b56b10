using System;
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

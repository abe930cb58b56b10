/*
 * Wraps a native scroll view. Configuration flags and the content size are pushed to each native
 * view through foreachNativeView. Scroll positions come back through onScrolled, which stores the
 * offset, invalidates and then calls Scrolled with this view.
 */
using System;
using jalrofen.app;

using jalrofen.vectors;


namespace jalrofen.view
{
	class PortableVerticalScrollView : APortableView<INativeScrollView> , PortableScrollView
	{
		private bool _isDocument;
		public bool isDocument { set{this.foreachNativeView(auguments, (_, vargs) => interceptForNativeOnly(()=> vargs._nativeView.isDocument = value, value));
		}}
		
		public bool adjustForKeyboard { set{this.foreachNativeView(auguments, (_, vargs) =>interceptForNativeOnly(()=>vargs._nativeView.adjustForKeyboard = value, value));
		}}
		
		private Action<IPortableView> _scrolled;
		public Action<IPortableView> Scrolled { set{
				_scrolled = value;
		}}
		
		Vector _contentOffset;
		public Vector contentOffset { get{return _contentOffset;} }
		
		/// <summary>
		/// The native view scrolled: the view keeps the offset, redraws and tells Scrolled.
		/// </summary>
		public void onScrolled(Vector offset){
			// The offset is stored before the callback runs, so a Scrolled handler that reads
			// contentOffset sees the new value.
			_contentOffset = offset;
			invalidate();
			
			if (_scrolled != null)
				_scrolled(this);
		}
		
		Vector _contentSize;
		/// <summary>
		/// The size is also kept locally, so the getter returns it without asking the native view.
		/// </summary>
		public Vector contentSize { get{return _contentSize;} set{_contentSize = value; this.foreachNativeView(auguments, (_, vargs) => vargs._nativeView.contentSize = value);}
		}
		
		public int? updateLimit { get; set; }
		public int updateStep { get; set; }
		public Action<int> updateHandler { get; set; }
		public Action<int, Action, Action<NativeReloader>> updateLoader { get; set; }

		// Sets a flag on the native view (the view's value has no other store).
		void interceptForNativeOnly(Action setNative, bool value){
			setNative();
		}

		NativeReloader _reloader;
		public NativeReloader reloader { set{_reloader = value;} }

	}
}

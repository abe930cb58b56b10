using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace jalrofen.view
{
	internal abstract partial class APortableView<N>
	{
		bool _isMeasuring;
		/// <summary>
		/// While measuring, the view is sized without laying its subviews out.
		/// </summary>
		public bool isMeasuring { get { return _isMeasuring; } set{
			AssertForceMainQueue.perform(()=>{
				_isMeasuring = value;
				if (_nativeView != null)
					_nativeView.isMeasuring = value;
			});
		}}

		object _model;
		/// <summary>
		/// The model the view shows; setting it updates the view.
		/// </summary>
		protected object model { get { return _model; } }

		public virtual void setModel(object model){
			_model = model;
			onUpdateViewModel ();
		}

		/// <summary>
		/// Called once a native view is given to this view.
		/// </summary>
		protected virtual void onNativeViewAssigned(){
		}

		/// <summary>
		/// Called by the native view once it has laid itself out: runs the listeners waiting on the layout.
		/// </summary>
		public virtual void onLaidOutNative(INativeView nativeView){
			layoutListeners.flush ();
		}

		/// <summary>
		/// The portable view whose native view holds this one's.
		/// </summary>
		public IPortableView superview(){
			var parent = _nativeView == null ? null : _nativeView.nativeSuperview;
			return parent == null ? null : parent.portableView;
		}

		/// <summary>
		/// The subviews, each followed by its own subviews.
		/// </summary>
		public IEnumerable<IPortableView> getSubviewsForDFS(){
			foreach (var view in subviews) {
				yield return view;
				foreach (var subview in view.getSubviewsForDFS ())
					yield return subview;
			}
		}

		/// <summary>
		/// Offers typed keys to the onKeyInput handler; true when it took them.
		/// </summary>
		public virtual bool onKeyDown(string characters, SpecialKey? key){
			return _onKeyInput != null && _onKeyInput (characters, key);
		}

		/// <summary>
		/// Runs view work on the main thread, queued when called from another.
		/// </summary>
		protected void async(Action action){
			AssertForceMainQueue.perform (action);
		}
	}
}

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.vectors;

namespace jalrofen.view
{
	internal abstract partial class APortableView<N> : ITrackableView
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
		/// Called once a native view is given to this view: joins the native view to it.
		/// </summary>
		protected virtual void onNativeViewAssigned(){
			if (_nativeView != null)
				_nativeView.portableView = this;
			if (_nativeView != null && maybeQueuedActions != null) {
				var queued = maybeQueuedActions;
				maybeQueuedActions = null;
				foreach (var action in queued)
					action ();
			}
		}

		/// <summary>
		/// The frame, in the form the screens name it.
		/// </summary>
		public rectangle Frame { get { return frame; } set { frame = value; } }

		/// <summary>
		/// The arguments the native view is made with.
		/// </summary>
		public INativeViewFactoryArguments auguments { get { return _nativeViewFactoryArguments; } }

		/// <summary>
		/// Runs the action on the native view, on the main thread: at once when the view has it, else
		/// once it is given (the last value set then reaches the native view made later).
		/// </summary>
		public void foreachNativeView(INativeViewFactoryArguments args, Action<IPortableView, native_view_args<N>> action){
			async (()=>{
				if (_nativeView != null)
					action (this, new native_view_args<N> (_nativeView, args));
				else
					(maybeQueuedActions ??= new List<Action> ()).Add (()=>action (this, new native_view_args<N> (_nativeView, args)));
			});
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
		/// A press starts on the native view: the view follows it through evtHub until it ends.
		/// </summary>
		public void _startTrackLocal(nint button, Vector local, Action<track_event> moved, Action<track_event> ended, object handle){
			evtHub.track (button, this, local, handle);
			TouchesBegan (touchArgs (local, handle));
		}

		public void _moveTrackLocal(track_event e){
			TouchesMoved (touchArgs (e.local, e.handle));
		}

		/// <summary>
		/// The press ends: a press that ends on the view triggers its action.
		/// </summary>
		public void _endTrackLocal(track_event e){
			TouchesEnded (touchArgs (e.local, e.handle));
			var local = e.local;
			if (local != null && !isHidden && local.x >= 0 && local.y >= 0 && local.x <= frame.Width && local.y <= frame.Height)
				trigger ();
		}

		public void _cancelTrackLocal(track_event e){
			TouchesCancelled (touchArgs (e.local, e.handle));
		}

		static touch_args touchArgs(Vector local, object handle){
			return new touch_args { location = local, isMouse = handle is AppKit.NSEvent };
		}

		/// <summary>
		/// Runs view work on the main thread, queued when called from another
		/// (and until the view has its native view, as foreachNativeView).
		/// </summary>
		protected void async(Action action){
			if (_nativeView == null) { (maybeQueuedActions ??= new List<Action> ()).Add (action); return; }
			AssertForceMainQueue.perform (action);
		}
	}
}

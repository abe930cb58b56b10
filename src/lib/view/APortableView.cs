using System;
using jalrofen.animation;
using jalrofen.drawing;
using jalrofen.utils;
using System.Collections.Generic;
using jalrofen.system;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using jalrofen.vectors;

namespace jalrofen.view
{
	internal class APortableView : APortableView<IPlainNativeView>
	{
	}

	internal class PortableGroupView : APortableView<IPlainNativeGroupView>
	{
	}

	/// <summary>
	/// These behaviors should always work...
	/// 
	/// 1. Always synchronous, not cross-thread: View configuration. Blind setting
	/// of a value on a native implementation must always be done on the correct
	/// thread. We could queue those sets :(... No more hacks!
	/// 
	/// 2. Asynchronous, cross-thread, optimistic: Model state is shared between
	/// threads. All actions populate into the model state, but whichever action 
	/// lands on the native UI thread the quickest should win. The model-state
	/// must not be modified by the native thread, like scrolling.
	/// </summary>
	internal abstract partial class APortableView<N> : IPortableView<N>
		where N : class, INativeView
	{
		protected bool isHover;
		protected bool isSelected;

		FocusContext _focusContext;
		public FocusContext focusContext { set{_focusContext = value;} }

		Vector _desiredSize;
		public Vector desiredSize { set{_desiredSize = value;} }

		N _nativeView;
		public N nativeView {get{return _nativeView;} set{		
			AssertForceMainQueue.perform(()=>{
				if (_nativeView == value)
					return;

				_nativeView = value;
				onNativeViewAssigned ();
			});
		}}

		Action<IGraphics> _paint;
		public Action<IGraphics> Paint{set{
			AssertForceMainQueue.perform(()=>{
				_paint = value;
				invalidate ();
			});
		}}

		readonly FlagDebouncer paintDebouncer = new FlagDebouncer ();

		public double alpha{set{AssertForceMainQueue.perform(()=>{
			_nativeView.alpha = value;
		});}}

		public bool hidden{set{AssertForceMainQueue.perform(()=>{
			_nativeView.hidden = value;
		});}}

		public rectangle frame{get{return _nativeView.frame;} set{AssertForceMainQueue.perform(()=>{
			_nativeView.frame = value;
		});}}

		readonly List<IPortableView> _subviews = new List<IPortableView>();
		public List<IPortableView> subviews {get{return _subviews;}}

		public color backgroundColor{get{return _nativeView.backgroundColor;} set{AssertForceMainQueue.perform(()=>{
			_nativeView.backgroundColor = value;
		});}}

		INativeViewFactoryArguments _nativeViewFactoryArguments;
		public INativeViewFactoryArguments nativeViewFactoryArguments{set{_nativeViewFactoryArguments = value;}}

		bool _receivesDraggableTouch;
		public bool ReceivesDraggableTouch{set{
			AssertForceMainQueue.perform(()=>{
				if (_receivesDraggableTouch == value)
					return;
				
				_receivesDraggableTouch = value;

				if (value)
					configureForDraggableTouch ();
				else
					deconfigureDraggableTouch ();
			});
		}}

		bool created;

		List<Action> maybeQueuedActions;

		string _tag;
		public string Tag{set{_tag = value;}}

		Padding _padding;
		public Padding padding{set{
			AssertForceMainQueue.perform(()=>{
				_padding = value;
				if (_nativeView != null)
					setFrameWithPadding (_nativeView.frame);
			});
		}}

		Padding _margin;
		public Padding margin {set{_margin = value;}}

		bool ignoreInvalidate;

		bool _clickThroughBackground;
		public bool clickThroughBackground{set{_clickThroughBackground = value;}}

		bool _captureHitRegionTouchCompletely;
		public bool captureHitRegionTouchCompletely {set{_captureHitRegionTouchCompletely = value;}}

		public bool isHidden { get { return _nativeView.hidden; } }

		public virtual void onCreate(){
			var factory = jalrofen.app.App.shared == null ? null : jalrofen.app.App.shared.viewFactory;
			if (factory != null)
				nativeView = factory.createView<N> (_nativeViewFactoryArguments);
		}

		public virtual void create(){
			AssertForceMainQueue.perform (()=>{
				if (created)
					return;
				
				created = true;
				nativeInit (()=>{
					wireEvents ();
					foreach (var view in subviews) {
						if (view.nativeView == null) view.create ();
					}
				});
			});
		}

		public virtual void destroy(){
			AssertForceMainQueue.perform (()=>{

				if (!created)
					return;

				recycle ();

				created = false;

				unwireEvents ();

				foreach (var view in subviews) {
					view.destroy ();
				}

			});
		}

		public virtual void wireEvents(){			
		}

		public virtual void unwireEvents(){	
		}

		public void onPaint(IGraphics g){
			AssertForceMainQueue.perform (()=>{
				paintDebouncer.MarkNeedsWork ();
				if (paintDebouncer.ConsumeNeedsWorkFlag ()) {
					try {
						paint (g);
					} catch (Exception) {
						renderErrorHandler (g);
					}
				} else {
					g.StoreTransform ();
					g.FillRectangle (new SolidBrush (jalrofen.drawing.colors.SandyBrown), 0, 0, g.LogicalWidth ?? 0, g.LogicalHeight ?? 0);
					g.ResetTransform ();
				}
			});
		}
		public virtual void paint(IGraphics g){
			if (_paint != null) {
				g.StoreTransform ();
				_paint (g);
				g.ResetTransform ();
			}

			foreach (var v in subviews) {
				if (v.isHidden)
					continue;

				g.StoreTransform ();
				g.translate (v.frame.origin.x, v.frame.origin.y);
				v.onPaint (g);
				g.ResetTransform ();
			}
		}

		public void onLayoutSubviews(){
			AssertForceMainQueue.perform (()=>{
				LayoutSubviews ();
			});
		}

		public virtual void LayoutSubviews(){
			style ();
		}

		public virtual void style(){
		}

		public void addSubviewsToBack(params IPortableView[] views){
			AssertForceMainQueue.perform (()=>{
				_addSubviews (views, false);
			});
		}

		public void addSubviews(params IPortableView[] views){
			AssertForceMainQueue.perform (()=>{
				_addSubviews (views, true);
			});
		}

		void _addSubviews(IPortableView[] views, bool addToFront){
			AssertForceMainQueue.perform (()=>{
				nativeInit (()=>{ });
				if (addToFront)
					subviews.AddRange (views);
				else
					subviews.InsertRange (0, views);
				
				foreach (var view in views) {
					view.create();
					_nativeView.addSubviews(new INativeView[] { view.nativeView });
				}
			});
		}

		public void removeSubview(IPortableView view){
			AssertForceMainQueue.perform (()=>{
				view.destroy();
				_nativeView.removeSubview(view.nativeView);
				subviews.Remove(view);
			});
		}

		public void setSubviews(IPortableView[] views){
			AssertForceMainQueue.perform (()=>{
				if (subviews.Count != 0)
				{
					foreach (var view in subviews)
					{
						view.destroy();
						_nativeView.removeSubview(view.nativeView);
					}
					subviews.Clear();
				}

				foreach (var view in views) {
					view.create();
					_nativeView.addSubviews(new INativeView[] { view.nativeView });
				}
				subviews.AddRange (views);

			});
		}

		public virtual void onUpdateViewModel() {
		}

		/// <summary>
		/// Preferred for use in implementations
		/// </summary>
		public virtual void invalidate()
		{
			AssertForceMainQueue.perform (()=>{

				if (ignoreInvalidate || _nativeView == null) {
					return;
				}

				if (_nativeView.backgroundColor.A > 0) {
					// draw directly to the parent...

					foreach (var v in subviews) {
						if (!v.renderFrame.IntersectsWith(renderFrame))
							continue;

						v.invalidate();
					}

					_nativeView.invalidate();
				} else {
					// draw directly to the parent...
					_nativeView.invalidate();
				}
			});
		}

		/// <summary>Redraws the view: invalidate, as the home and settings screens spell it.</summary>
		public void Invalidate() => invalidate();

		protected void invalidateThisAndChildren()
		{
			AssertForceMainQueue.perform (()=>{

				// draw directly to the parent...
				foreach (var v in subviews) {
					v.invalidate();
				}

				invalidate();
			});
		}

		public void relayout(){
			relayout (null);
		}

		void relayout(Action before){
			AssertForceMainQueue.perform (()=>{

				ignoreInvalidate = true;

				if (before != null){
					before();
				}
				_nativeView.relayout();
				ignoreInvalidate = false;

				invalidate();
			});
		}

		public void requestLayoutWithListener(Action after){
			AssertForceMainQueue.perform (()=>{
				layoutListeners.addListenerCategory ((action) => {
					relayout (after);
					return true;
				}, null);
				layoutListeners.flush ();
				_nativeView.relayout ();
			});
		}

		/// <summary>
		/// Pipes the call into the Action and Press listener.
		/// </summary>
		public virtual void trigger() {
			AssertForceMainQueue.perform (()=>{
				if (waitingOnAsyncAction != null)
					return;
				
				if (_action != null)
					_action (this);

				if (_actionAsync != null) {
					waitingOnAsyncAction = new FlagDebouncer (true);
	                Task.Run(async ()=>{
						do 
						{
							await _actionAsync();
						}while(!waitingOnAsyncAction.ConsumeNeedsWorkFlag());


						onDoneAsyncAction();
	                }).ContinueWith(parent=>{
						waitingOnAsyncAction   = null;
					});
				}
			});
		}

		protected virtual void onDoneAsyncAction()
		{
		}

		protected FlagDebouncer waitingOnAsyncAction;

		public void nativeInit(Action a){
			AssertForceMainQueue.perform (()=>{
				if (_nativeView == null) {
					onCreate ();
		            if (_nativeView == null) {
		                throw new InvalidOperationException ("You must instantiate nativeview in onCreate(), or somewhere before you aggregate the view");
		            }
					_nativeView.portableView = this;
					_nativeView.create ();
				}

				a();
			});
		}

		public void TouchesBegan(touch_args args)
		{
			AssertForceMainQueue.perform (() => {
				if (_nativeView.hidden) {
					touchesCancelled (args);
				} else {
					touchesBegan (args);
				}
			});
		}

		/// <summary>
		/// Preferred for use in implementations... assuming your touched it, it's yours.
		/// </summary>
		protected virtual void touchesBegan(touch_args args){
		}

		public void TouchesMoved(touch_args args)
		{
			AssertForceMainQueue.perform (() => {
				if (_nativeView.hidden) {
					touchesCancelled (args);
				} else {
					touchesMoved (args);
				}
			});
		}

		/// <summary>
		/// Preferred for use in implementations... assuming your touched it, it's yours.
		/// </summary>
		protected virtual void touchesMoved(touch_args args){
		}

		public virtual void TouchesEnded(touch_args args)
		{
			AssertForceMainQueue.perform (() => {
				if (_nativeView.hidden) {
					touchesCancelled (args);
				} else {
					touchesEnded (args);
				}
			});
		}

		/// <summary>
		/// Preferred for use in implementations... assuming your touched it, it's yours.
		/// </summary>
		protected virtual void touchesEnded(touch_args args){
		}

		public void TouchesCancelled(touch_args args)
		{
			AssertForceMainQueue.perform (() => {
				touchesCancelled (args);
			});
		}

		protected virtual void touchesCancelled(touch_args args){
		}

		protected virtual void touchesCancelled(Vector location){
		}

		public void configureForDraggableTouch(){
			AssertForceMainQueue.perform (()=>{
				subviews [0].ReceivesDraggableTouch = true;
				((IPlainNativeView)subviews [0].nativeView).handlesHangabutDrags = true;
			});
		}

		public void deconfigureDraggableTouch(){
			AssertForceMainQueue.perform (()=>{
				subviews [0].ReceivesDraggableTouch = false;
				((IPlainNativeView)subviews [0].nativeView).handlesHangabutDrags = false;
			});
		}

		public void setFrameWithPadding(rectangle rectWithoutPadding){
			AssertForceMainQueue.perform (()=>{
				var r = rectWithoutPadding;

				var padding = _padding;

				var s = r.size
					- new Vector(padding.left+padding.right, padding.top+padding.bottom);

				var o = r.origin
					+ new Vector(padding.left, padding.top);
				
				_nativeView.frame = new rectangle (o, s);
			});
		}

		public virtual void setHover(bool value)
		{
			AssertForceMainQueue.perform (()=>{
				isHover = value;
				invalidate();
			});
		}

		public virtual void setSelected(bool value)
		{
			AssertForceMainQueue.perform (()=>{
				isSelected = value;
				invalidate();
			});
		}

		public ListenersLauncher layoutListeners { get{ return _layoutListeners; } }

		readonly ListenersLauncher _layoutListeners = new ListenersLauncher ();

		static void renderErrorHandler(IGraphics g){
			g.StoreTransform ();
			g.FillRectangle (new SolidBrush (jalrofen.drawing.colors.Crimson), 0, 0, g.LogicalWidth ?? 0, g.LogicalHeight ?? 0);
			g.ResetTransform ();
		}

		Action<IPortableView> _action;
		public Action<IPortableView> Action {
			set{
				AssertForceMainQueue.perform (()=>{

					if (value == null) {
						if (_nativeView != null) {

							_nativeView.userInteractionEnabled = false;
							_nativeView.cornerRadius = 0;
						}
					} else if (_action == null) { 

						if (_nativeView != null) {

							_nativeView.cornerRadius = 3;
							_nativeView.userInteractionEnabled = true;

						}
					}

					_action = value;

				});
			}
		}

		Func<System.Threading.Tasks.Task> _actionAsync;
		public Func<System.Threading.Tasks.Task> actionAsync{set{
			AssertForceMainQueue.perform (()=>{
				_actionAsync = value;
			});
		}}

		public Func<IPortableView, bool> userAction { set{
				AssertForceMainQueue.perform (()=>{
					_userAction = value;
				});
			}
		}

		Func<IPortableView, bool> _userAction;

		public Func<string, SpecialKey?, bool> onKeyInput { set{
				AssertForceMainQueue.perform (()=>{
					_onKeyInput = value;
				});
			}
		}

		Func<string, SpecialKey?, bool> _onKeyInput;

		INativeView IPortableView.nativeView {get{return _nativeView;} set{_nativeView = (N)value;}}

		public virtual void releaseFocus(){
			AssertForceMainQueue.perform (()=>{
				_focusContext.exit ();
			});
		}

		public rectangle renderFrame { [MethodImpl(MethodImplOptions.NoInlining)] get {
			var f = _nativeView.frame;
			for (var s = superview(); s != null; s = s.superview()) {

				var pf = s.frame;
				f = f.translate (pf.origin).intersect(pf);
			}

			return f;
		} }

		 public virtual void recycle() {}
	}

	internal struct Padding
	{
	    public double top;
	    public double bottom;
	    public double left;
	    public double right;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Padding(double all) { top = all; bottom = all; left = all; right = all; }
		[MethodImpl(MethodImplOptions.NoInlining)]
        public Padding(double vertical, double horizontal) { top = vertical; bottom = vertical; left = horizontal; right = horizontal; }
        public Padding(double top, double right, double bottom, double left) { this.top = top; this.right = right; this.bottom = bottom; this.left = left; }

		public double Vertical { [MethodImpl(MethodImplOptions.NoInlining)]get { return top + bottom; } }
        public double Horizontal { [MethodImpl(MethodImplOptions.NoInlining)]get { return left + right; } }
	}
}

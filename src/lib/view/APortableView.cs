using System;
using jalrofen.animation;
using jalrofen.drawing;
using jalrofen.utils;
using System.Collections.Generic;
using jalrofen.system;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using jalrofen.vectors;
using jalrofen.config;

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
			// Assigning the view that is already held does nothing, so onNativeViewAssigned (the
			// back-link and the queued actions) runs once for each distinct native view.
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
				// Setting the paint redraws at once only when a native view exists, because
				// invalidate returns early without one.
				invalidate ();
			});
		}}

		readonly FlagDebouncer paintDebouncer = new FlagDebouncer ();

		public double alpha{set{AssertForceMainQueue.perform(()=>{
			// This setter needs the native view to be assigned already; unlike bounds, hide and
			// show, it does not queue the value for later.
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
				// The early return means configure and deconfigure run only when the value
				// actually changes.
				if (_receivesDraggableTouch == value)
					return;
				
				_receivesDraggableTouch = value;

				// Configuring passes the flag to subviews[0], whose own setter passes it on to its
				// first subview, and so on down the first-child chain until a view has no
				// subviews.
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
				// Without a native view the padding is only stored, and it takes effect on the
				// next setFrameWithPadding.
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
			// With no App.shared or no factory, no native view is made here, so nativeInit then
			// throws.
			var factory = jalrofen.app.App.shared == null ? null : jalrofen.app.App.shared.viewFactory;
			if (factory != null)
				nativeView = factory.createView<N> (_nativeViewFactoryArguments);
		}

		public virtual void create(){
			AssertForceMainQueue.perform (()=>{
				// The created flag makes create run once; destroy clears the flag, so create can
				// run again afterwards.
				if (created)
					return;
				
				created = true;
				// Events are wired only once the native view exists, and subviews that already
				// have a native view are not created again.
				nativeInit (()=>{
					wireEvents ();
					foreach (var view in subviews) {
						if (view.nativeView == null)
							view.create ();
					}
				});
			});
		}

		public virtual void destroy(){
			AssertForceMainQueue.perform (()=>{

				if (!created)
					return;

				// recycle runs while the view still counts as created and before its events are
				// unwired; its subviews are destroyed after it.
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
					g.saveState ();
					g.resetClip ();
					g.resetToContextState ();
					g.setColor (jalrofen.drawing.colors.sandy_brown);
					g.fillRect (g.getBounds ());
					g.restoreState ();
				}
			});
		}
		/// <summary>
		/// The view's own paint is drawn first and then the subviews in list order, so later
		/// subviews cover earlier ones and index 0 is the back.
		/// </summary>
		public virtual void paint(IGraphics g){
			if (_paint != null) {
				g.save (() => {
					_paint (g);
				});
			}

			foreach (var v in subviews) {
				// isHidden reads the subview's native view, so every subview painted here needs
				// one.
				if (v.isHidden)
					continue;

				// Each translate sits inside save, so one subview's offset never carries over to
				// the next.
				g.save(()=>{
					g.translate (v.frame.origin.ToPoint ());
					v.onPaint (g);
				});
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

		public void addSubView(IPortableView view) => addSubviews(view);

		public void addSubviews(params IPortableView[] views){
			AssertForceMainQueue.perform (()=>{
				_addSubviews (views, true);
			});
		}

		/// <summary>Adds the view unless it is in already.</summary>
		public void addSubview(IPortableView view){
			// Only this overload checks for duplicates; addSubviews adds whatever it is given.
			if (!subviews.Contains (view))
				addSubviews (view);
		}

		/// <summary>
		/// nativeInit with an empty action makes sure this view has its native view before any
		/// child is attached to it.
		/// </summary>
		void _addSubviews(IPortableView[] views, bool addToFront){
			AssertForceMainQueue.perform (()=>{
				nativeInit (()=>{ });
				// Adding to the back inserts the whole batch at index 0, which keeps the batch in
				// its given order.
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
				// The child is destroyed first, then taken from the native view, then taken from
				// the list.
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

				// The new views are created and attached before they are put in the list.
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

				if (_nativeView == null)
					return;

				// relayout sets ignoreInvalidate, so the invalidations raised during layout
				// collapse into the single one it makes at the end.
				if (ignoreInvalidate) {
					return;
				}

				// When the background is not fully transparent, subviews whose render frame
				// overlaps this one are redrawn as well.
				if (_nativeView.backgroundColor.a > 0) {
					// draw directly to the parent...

					foreach (var v in subviews) {
						if (!v.renderFrame.IntersectsWith(renderFrame))
							continue;

						v.invalidate();
					}

					_nativeView.setNeedsDisplayInRect(renderFrame);
				} else {
					// draw directly to the parent...
					_nativeView.setNeedsDisplayInRect(renderFrame);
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

				// The before action and the native layout both run with invalidation suppressed.
				ignoreInvalidate = true;

				if (before != null){
					before();
				}
				_nativeView.layoutSubviews();
				ignoreInvalidate = false;

				invalidate();
			});
		}

		public void requestLayoutWithListener(Action after){
			AssertForceMainQueue.perform (()=>{
				// The listener is registered before requestLayout, so the flush in onLaidOutNative
				// finds it.
				layoutListeners.addListenerCategory ((action) => {
					relayout (after);
					return true;
				}, null);
				_nativeView.requestLayout ();
			});
		}

		/// <summary>
		/// Pipes the call into the Action and Press listener.
		/// </summary>
		public virtual void trigger() {
			AssertForceMainQueue.perform (()=>{
				// While an async action is in flight, every trigger is dropped, including the
				// synchronous _action.
				if (waitingOnAsyncAction != null)
					return;
				
				if (_action != null)
					_action (this);

				if (_actionAsync != null) {
					waitingOnAsyncAction = new FlagDebouncer (true);
	                // The async work runs on the thread pool, so onDoneAsyncAction is not on the
	                // main thread.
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
				// The native view is made lazily here, and initWithNativeViewFactoryArguments runs
				// only when it is first made.
				if (_nativeView == null) {
					onCreate ();
		            if (_nativeView == null) {
		                throw new InvalidOperationException ("You must instantiate nativeview in onCreate(), or somewhere before you aggregate the view");
		            }
					_nativeView.initWithNativeViewFactoryArguments (_nativeViewFactoryArguments, this);
				}

				a();
			});
		}

		public void TouchesBegan(touch_args args)
		{
			AssertForceMainQueue.perform (() => {
				// A touch on a hidden view arrives as a cancellation, so touchesBegan,
				// touchesMoved and touchesEnded never see a hidden view.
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
				if (subviews.Count == 0)
					return;
				subviews [0].ReceivesDraggableTouch = true;
				((IPlainNativeView)subviews [0].nativeView).handlesDraggableTouch = true;
			});
		}

		public void deconfigureDraggableTouch(){
			AssertForceMainQueue.perform (()=>{
				if (subviews.Count == 0)
					return;
				subviews [0].ReceivesDraggableTouch = false;
				((IPlainNativeView)subviews [0].nativeView).handlesDraggableTouch = false;
			});
		}

		/// <summary>
		/// Example: a rect of (0,0,100,50) with left 10, right 5, top 2 and bottom 3 gives an
		/// origin of (10,2) and a size of (85,45).
		/// </summary>
		public void setFrameWithPadding(rectangle rectWithoutPadding){
			AssertForceMainQueue.perform (()=>{
				var r = rectWithoutPadding;

				var padding = _padding;

				var s = r.size
					.subtract(padding.left+padding.right, padding.top+padding.bottom);

				var o = r.origin
					.add(padding.left, padding.top);
				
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
			g.saveState ();
			g.resetClip ();
			g.resetToContextState ();
			g.setColor (jalrofen.drawing.colors.crimson);
			g.fillRect (g.getBounds ());
			g.restoreState ();
		}

		Action<IPortableView> _action;
		public Action<IPortableView> Action {
			set{
				AssertForceMainQueue.perform (()=>{

					// Corner radius 3 and interaction are switched on only when going from no
					// action to an action; replacing one action with another leaves them as they
					// are. Without a native view these steps are skipped and are not applied
					// later.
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

		/// <summary>
		/// This setter skips the main-queue step and onNativeViewAssigned, and the cast throws if
		/// the value is not an N.
		/// </summary>
		INativeView IPortableView.nativeView {get{return _nativeView;} set{_nativeView = (N)value;}}

		public virtual void releaseFocus(){
			AssertForceMainQueue.perform (()=>{
				_focusContext.ReleaseFocus ();
			});
		}

		rectangle IPortableView.renderFrame => renderFrame;

		/// <summary>
		/// Walks up the superviews; at each step the frame is offset by the parent's origin and
		/// clipped to the parent's frame.
		/// </summary>
		protected rectangle renderFrame { [MethodImpl(MethodImplOptions.NoInlining)] get {
			var f = _nativeView.frame;
			for (var s = superview(); s != null; s = s.superview()) {

				var pf = s.frame;
				f = f.translate (pf.origin).intersect(pf);
			}

			return f;
		} }

		 public virtual void recycle() {}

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
			// The back-link lets superview() get from a native parent to its portable view.
			if (_nativeView != null)
				_nativeView.portableView = this;
			if (_nativeView != null && maybeQueuedActions != null) {
				// The list is detached before it runs, so an action that queues again adds to a
				// new list instead of the one being enumerated.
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
				// A queued action reads _nativeView when it runs, so it gets the native view that
				// was assigned later.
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
			// The parent is found through the native hierarchy, so this is null until the native
			// view is attached to a parent.
			var parent = _nativeView == null ? null : _nativeView.nativeSuperview;
			return parent == null ? null : parent.portableView;
		}

		/// <summary>
		/// The subviews, each followed by its own subviews.
		/// </summary>
		public IEnumerable<IPortableView> getSubviewsForDFS(){
			// Pre-order and lazy: each view comes before its own subviews.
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
			// With no handler the result is false.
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
			// Touch end is delivered first, and then the action fires only if the release lies
			// inside the view, edges included. Example: for a frame of 100 by 40, a release at
			// (100,40) triggers and one at (101,0) does not.
			if (local != null && !isHidden && local.x >= 0 && local.y >= 0 && local.x <= frame.Width && local.y <= frame.Height)
				trigger ();
		}

		public void _cancelTrackLocal(track_event e){
			TouchesCancelled (touchArgs (e.local, e.handle));
		}

		static touch_args touchArgs(Vector local, object handle){
			// isMouse is true only when the handle is an AppKit NSEvent.
			return new touch_args { location = local, isMouse = handle is AppKit.NSEvent };
		}

		/// <summary>
		/// Runs view work on the main thread, queued when called from another
		/// (and until the view has its native view, as foreachNativeView).
		/// </summary>
		protected void async(Action action){
			// Without a native view the action is queued and runs in onNativeViewAssigned;
			// otherwise it goes through the main queue.
			if (_nativeView == null) { (maybeQueuedActions ??= new List<Action> ()).Add (action); return; }
			AssertForceMainQueue.perform (action);
		}

		// What a view is laid out and styled by when a card builds its rows (the limits card, the load editor): its style state, fill, sizes, primary style.
		/// <summary>The style state the view is in (ColorSpecification.StateNormal, ...).</summary>
		public int StyleID { get; set; }

		public FillPolicy FillPolicy { get; set; }

		/// <summary>The height and width the view is laid out with; the width it asks for.</summary>
		public double LayoutHeight { get; set; }
		public double LayoutWidth { get; set; }
		public double SizeWidth { get; set; }

		/// <summary>The style the view is drawn with.</summary>
		public stylesheet PrimaryStyle { get; set; }

		/// <summary>The view's native control.</summary>
		public INativeView nativeControl => nativeView;

		/// <summary>The corner radius of the view's background (its style's).</summary>
		public double backgroundRoundCornerRadius { set { var style = PrimaryStyle; style.cornerRadius = value; PrimaryStyle = style; } }

		/// <summary>Where the view's content stands scrolled (from its top).</summary>
		public double ContentScrollPosition { get; private set; }

		/// <summary>Adds a child view (a card building its rows before base.create(): this view is made first).</summary>
		public void add(IPortableView child) { nativeInit(() => { }); addSubviews(child); }

		/// <summary>The frame's left and right edges and its height (the forms the home screen's views lay out by).</summary>
		public double frameMinX => frame.x;
		public double frameMaxX => frame.x + frame.width;
		public double frameHeight => frame.height;

		/// <summary>Adds the child views (the form the home screen's views use).</summary>
		public void Add(params IPortableView[] children) => addSubviews(children);

		/// <summary>The frame as {x, y, width, height}, as the home cards set it: given to the native view once the view has one.</summary>
		public double[] bounds
		{
			// Before the native view exists this reads four zeros. The setter reads value[0] to
			// value[3], so a shorter array throws.
			get { return _nativeView == null ? new double[4] : new[] { frame.x, frame.y, frame.width, frame.height }; }
			set
			{
				var r = new jalrofen.drawing.rectangle(value[0], value[1], value[2], value[3]);
				// Queued sets run in order, so the last bounds set before the native view arrives
				// is the one that remains.
				if (_nativeView != null)
					frame = r;
				else
					(maybeQueuedActions ??= new System.Collections.Generic.List<System.Action>()).Add(() => frame = r);
			}
		}

		/// <summary>Sets the bounds (the frame) from a Rect.</summary>
		public void set_bounds(Rect r) => bounds = new[] { r.x, r.y, r.width, r.height };

		/// <summary>Runs <paramref name="action"/> when the view is clicked (triggered); unwireAction takes it off again.</summary>
		public void wireAction(System.Action<IPortableView> action) => Action = action;
		/// <summary>
		/// The action is cleared only when the same delegate is passed in, using delegate equality.
		/// </summary>
		public void unwireAction(System.Action<IPortableView> action) { if (_action == action) Action = null; }

		/// <summary>Scrolls the view's content to <paramref name="y"/> from its top.</summary>
		/// <summary>Whether the view takes touches (when not, they pass through to what is behind it).</summary>
		public bool AllowsInteraction { set => clickThroughBackground = !value; }
		/// <summary>
		/// Allowing interaction clears clickThroughBackground, and disallowing it sets the flag.
		/// </summary>
		public bool userInteractionEnabled { set => AllowsInteraction = value; }

		/// <summary>Whether the view is shown (the opposite of hidden).</summary>
		public bool visible { set => hidden = !value; }

		/// <summary>Sets the frame from its x, y, width and height.</summary>
		public void __set_frame((double x, double y, double width, double height) f) => frame = new jalrofen.drawing.rectangle(f.x, f.y, f.width, f.height);

		public void SetContentScrollPosition(double y)
		{
			// The position is only stored and redrawn; the native view is not scrolled.
			ContentScrollPosition = y;
			invalidate();
		}

		// What the load editor (LoadEditView) lays its inputs out and shows them by: the frame's size, the frame set
		// from its parts, hiding and showing, whether the view takes input, and where its text starts.
		public double Width => frame.Width;
		public double Height => frame.Height;

		/// <summary>The height the view was given (its frame's).</summary>
		public double SizeHeight => frame.Height;

		public void SetFrame(double x, double y, double width, double height) => frame = new jalrofen.drawing.rectangle(x, y, width, height);

		/// <summary>The frame within the parent view (the frames of this layer are the parent's coordinates).</summary>
		public void setParentRelativeFrame(double x, double y, double width, double height) => SetFrame(x, y, width, height);

		/// <summary>The frame within the parent view (as the frame editor's tool panel names it).</summary>
		public rectangle relativeRenderFrame { get { return frame; } set { frame = value; } }

		/// <summary>
		/// Shows the views as a column below this one, in the topmost view it reaches (the screen's; for a view in a scroll
		/// view's document, the scroll view, which holds them in its document), where a click reaches them; or hides them.
		/// </summary>
		public void showBelow(IPortableView[] views, bool shown, double width, double rowHeight){
			IPortableView top = this;
			double x = 0, y = frame.height;
			// Adds up the offsets of this view and each ancestor below the topmost. Example: a
			// view at (10,20) with height 30, inside a top view, gives x=10 and y=30+20=50.
			for (; top.superview() != null; top = top.superview()) { x += top.frame.x; y += top.frame.y; }
			// When the top view sits in an NSClipView whose superview is an INativeView, the top
			// view's offset is added too and the rows go into that scroll view.
			if (((top.nativeView as AppKit.NSView)?.Superview?.Superview as AppKit.NSClipView)?.Superview is INativeView scrollView) { x += top.frame.x; y += top.frame.y; top = scrollView.portableView; }
			foreach (var view in views) {
				// Rows are put in the list and the native view only once, and without create(), so
				// each row view needs its native view already.
				if (!top.subviews.Contains(view)) { top.subviews.Add(view); top.nativeView.addSubviews(new[] { view.nativeView }); }
				view.frame = new rectangle(x, y, width, rowHeight);
				y += rowHeight;
				view.hidden = !shown;
			}
		}

		/// <summary>Hides or shows the view: at once when it has its native view, else once it is given.</summary>
		public void hide() => whenNative(() => hidden = true);
		public void show() => whenNative(() => hidden = false);

		void whenNative(System.Action action)
		{
			if (_nativeView != null)
				action();
			else
				(maybeQueuedActions ??= new System.Collections.Generic.List<System.Action>()).Add(action);
		}

		public void setNeedsLayout() => relayout();

		// Lay out and draw again (the frame editor's names).
		protected void __setNeedsLayoutDirty() => relayout();
		protected void __setNeedsRepaint() => invalidate();

		/// <summary>Whether the view takes the user's input.</summary>
		public virtual bool enabled { get; set; } = true;

		/// <summary>Where the view's text starts, from its left edge.</summary>
		public double textX { get; set; }

		// A view laid out as rows of cells (the material card, the load cells): each row the view's height shared out, its cells side by side.
		readonly List<List<table_cell>> tableRows = new List<List<table_cell>>();

		/// <summary>The cell of <paramref name="view"/> (made and added as a subview, this view made first, if not yet there), inset from the left, showing <paramref name="content"/>.</summary>
		protected table_cell new_horizontal_cell_with_content<V>(ref V view, double inset, string content = null) where V : IPortableView, new()
		{
			// Through ref, a view made here is stored in the caller's field, so a later call
			// reuses it.
			if (view == null)
				view = new V();
			if (!subviews.Contains(view))
			{
				// This view is made before its first child is added (a card's create() may build its table before base.create()).
				nativeInit(() => { });
				addSubviews(view);
			}
			return new table_cell { view = view, inset = inset, content = content };
		}

		/// <summary>The cell of a label showing <paramref name="text"/>.</summary>
		protected table_cell new_horizontal_cell_with_content(ref PortableLabelView label, string text)
		{
			var cell = new_horizontal_cell_with_content(ref label, 0, text);
			label.Text = text;
			return cell;
		}

		List<table_cell> currentTableRow()
		{
			// The first row is made on demand, so cells can be added before any call to nextRow.
			if (tableRows.Count == 0)
				tableRows.Add(new List<table_cell>());
			return tableRows[tableRows.Count - 1];
		}

		/// <summary>Puts the cell in the current row, after the cell before it.</summary>
		protected void containNextToPrev(table_cell cell) => currentTableRow().Add(cell);

		/// <summary>Puts the cell in the current row, from its left edge.</summary>
		protected void containToTheLeft(table_cell cell)
		{
			cell.fromLeft = true;
			currentTableRow().Add(cell);
		}

		/// <summary>Starts a new row.</summary>
		protected void nextRow() => tableRows.Add(new List<table_cell>());

		/// <summary>Lays the rows out top to bottom, each as high as the view's height shared out over the rows with cells; a row's cells share its width.</summary>
		protected void LayoutTableSubviews()
		{
			// Empty rows are skipped, so calling nextRow twice leaves no gap.
			var rows = tableRows.FindAll(r => r.Count > 0);
			if (rows.Count == 0)
				return;
			var bounds = frame;
			// Example: a frame 200 wide and 90 high with 3 non-empty rows gives rows 30 high; a
			// row of 2 cells gives cells 100 wide.
			double width = bounds.B.x - bounds.A.x, rowHeight = (bounds.B.y - bounds.A.y) / rows.Count;
			for (int i = 0; i < rows.Count; i++)
			{
				double x = 0, cellWidth = width / rows[i].Count;
				foreach (var cell in rows[i])
				{
					// A cell from the left restarts at x = 0, so it can overlap the cells before
					// it in the row.
					if (cell.fromLeft)
						x = 0;
					var left = x + cell.inset;
					// Cells are placed relative to this view, starting at 0. An inset of 8 moves a
					// 100-wide cell 8 to the right and makes it 92 wide; a width that would go
					// negative is held at 0.
					cell.view.frame = new jalrofen.drawing.rectangle(left, i * rowHeight, System.Math.Max(0, cellWidth - cell.inset), rowHeight);
					x += cellWidth;
				}
			}
		}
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
        /// <summary>
        /// The four-argument order runs clockwise from the top: top, right, bottom, left.
        /// </summary>
        public Padding(double top, double right, double bottom, double left) { this.top = top; this.right = right; this.bottom = bottom; this.left = left; }

		public double Vertical { [MethodImpl(MethodImplOptions.NoInlining)]get { return top + bottom; } }
        public double Horizontal { [MethodImpl(MethodImplOptions.NoInlining)]get { return left + right; } }
	}
}

/*
 * Backs a portable view with an AppKit NSView. Mouse and touch events become tracking calls on the
 * portable view, with evtHub holding each press by button number until it ends. Painting goes to
 * the portable view's onPaint in a flipped space, and Layout runs the portable layout callbacks. A
 * view that moves or resizes queues its gd_parent_observable in a static list, and
 * deliverNotifications later marks each parent so that its next layout lays its subviews out
 * again.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.polyfill;
using jalrofen.system;
using ixsavo.osx.app;
using AppKit;
using CoreGraphics;
using _mi = System.Runtime.CompilerServices.MethodImplOptions;
using System.Collections.Generic;
using jalrofen.vectors;
using CoreAnimation;

namespace jalrofen.view {
    internal partial class NativeOsxView : NSView, IPlainNativeView, INativeView, IPlainNativeGroupView {

        private IPortableView _portableView;
        public IPortableView portableView { [MethodImpl(_mi.NoInlining)]get => _portableView; [MethodImpl(_mi.NoInlining)]set => _portableView = value; }

        public double alpha { [MethodImpl(_mi.NoInlining)]set => AlphaValue = value; }
        public bool hidden { [MethodImpl(_mi.NoInlining)]get => Hidden; [MethodImpl(_mi.NoInlining)]set => Hidden = value; }
        public rectangle frame { [MethodImpl(_mi.NoInlining)]get => new rectangle(Frame.X, Frame.Y, Frame.Width, Frame.Height); [MethodImpl(_mi.NoInlining)]set => setFrameSizeAndPosition(ccg.CGRectFromRectangle(value)); }
        /// <summary>
        /// The gd_notifications behind this is made on first use, so a view whose color is never
        /// touched gets no layer from it.
        /// </summary>
        public color backgroundColor {[MethodImpl(_mi.NoInlining)] get => lazyNotifications.BackgroundColor; [MethodImpl(_mi.NoInlining)] set => lazyNotifications.BackgroundColor = value; }

        public bool isAnimating { [MethodImpl(_mi.NoInlining)]set => _isAnimating = value; }
        public bool isMeasuring { [MethodImpl(_mi.NoInlining)]set => _isMeasuring = value; }
        

        /// <summary>
        /// Only children that implement INativeView are listed, and plain AppKit subviews are left
        /// out. Each read builds a new array.
        /// </summary>
        public INativeView[] subviews { [MethodImpl(_mi.NoInlining)]get => Subviews.Where(view => view is INativeView).Select(view => (INativeView)view).ToArray(); }
        /// <summary>
        /// Set when subviews are added or removed, or when a child reports a change. _layout clears
        /// it when it runs onLayoutSubviews.
        /// </summary>
        private bool viewHierarchyModified = false; 
        protected bool needsToLayoutChildren { [MethodImpl(_mi.NoInlining)]get=>viewHierarchyModified; }
        private rectangle lastFrame;

        public bool acceptKeyboardEvents { [MethodImpl(_mi.NoInlining)]set => _acceptKeyboardEvents = value;}

        [MethodImpl(_mi.NoInlining)]
        public virtual void wireEvents() { }
        [MethodImpl(_mi.NoInlining)]
        public virtual void unwireEvents() { }

        [MethodImpl(_mi.NoInlining)]
        public override void MouseDown(NSEvent evt) => _touchesBegan(this, evt, true);

        [MethodImpl(_mi.NoInlining)]
        public override void TouchesBeganWithEvent(NSEvent evt) => _touchesBegan(this, evt, false);

        [MethodImpl(_mi.NoInlining)]
        private static void _touchesBegan(NSView self, NSEvent evt, bool isMouse){
            // Only mouse-downs are handed up this way; a touch goes on to the tracking below
            // whatever the flag says.
            if(isMouse && self is NativeOsxView passive && !passive._userInteractionEnabled){ self.Superview?.MouseDown(evt); return; } // a view that takes no clicks passes them on
            // Without an ITrackableView portable view the event is dropped here, with no call to
            // the base handler.
            if(self is NativeOsxView nview && nview._portableView is ITrackableView tview){

                var startLocation = ccg.pointFromCGPoint(evt.LocationInWindow);
                // The window location becomes one local to this view, and every later delta is
                // measured from it.
                var localLocation = nview.ctrl2view(nview, startLocation);

                object trackHandle;
                // A mouse press is matched by the NSEvent itself, and a touch by the view's touch
                // set. The end, move and cancel handlers build the same target for
                // evtHub.updateByHandle.
                if(isMouse){ trackHandle = evt; }
                else { trackHandle = evt.TouchesForView(nview); }

                // The move callback reads the new window location from e.handle and gives the
                // delta from the start: a start of (10, 10) and a current point of (15, 12) give
                // (5, 2). The end callback clears handle, local and delta before ending the track.
                tview._startTrackLocal(evt.ButtonNumber, localLocation, 
                    (e)=>{ 
                        var nextLocation = ccg.pointFromCGPoint(((NSEvent)e.handle).LocationInWindow);
                        var nextLocalLocation = nview.ctrl2view(nview, nextLocation);
                        e.handle = evt;
                        e.local = nextLocalLocation;
                        e.delta = nextLocalLocation - localLocation; 
                        evtHub.perform((_evt,_tview)=>_tview._moveTrackLocal(_evt));
                    }, 
                    (e)=>{ 
                        e.handle = null;
                        e.local = null;
                        e.delta = null; 
                        evtHub.perform((_evt,_tview)=>_tview._endTrackLocal(_evt));
                    },
                    trackHandle
                );
            } 
        }

        [MethodImpl(_mi.NoInlining)]
        public override void MouseUp(NSEvent evt) => _touchesEnded(this, evt, true);

        [MethodImpl(_mi.NoInlining)]
        public override void TouchesEndedWithEvent(NSEvent evt) => _touchesEnded(this, evt, false);

        [MethodImpl(_mi.NoInlining)]
        private static void _touchesEnded(NSView self, NSEvent evt, bool isMouse){
            // As on press, a mouse-up on a view that takes no clicks goes to the superview
            // instead.
            if(isMouse && self is NativeOsxView passive && !passive._userInteractionEnabled){ self.Superview?.MouseUp(evt); return; }
            if(self is NativeOsxView nview && nview._portableView is ITrackableView tview){
                object target;
                if(isMouse){ target = evt; }
                else { target = evt.TouchesForView(nview); }

                // When evtHub.updateByHandle reports true for this button and target, the event is
                // left to it and the track is not ended here.
                if (evtHub.updateByHandle(evt.ButtonNumber, target)) return;

                var endLocation = ccg.pointFromCGPoint(evt.LocationInWindow);
                var localEndLocation = nview.ctrl2view(nview, endLocation);

                evtHub.perform((_evt, _tview)=>_tview._endTrackLocal(_evt), localEndLocation);
                // The end is delivered with the local release point before the button's entry is
                // removed from evtHub.
                evtHub.remove(evt.ButtonNumber);
            }
        }

        [MethodImpl(_mi.NoInlining)]
        public override void MouseDragged(NSEvent evt) => _touchesMoved(this, evt, true);

        [MethodImpl(_mi.NoInlining)]
        public override void TouchesMovedWithEvent(NSEvent evt) => _touchesMoved(this, evt, false);

        [MethodImpl(_mi.NoInlining)]
        private static void _touchesMoved(NSView self, NSEvent evt, bool isMouse){
            if(self is NativeOsxView nview && nview._portableView is ITrackableView tview){
                object target;
                if(isMouse){ target = evt; }
                else { target = evt.TouchesForView(nview); }

                // Same match as on release. Otherwise the portable view gets a move at the current
                // local point, and the entry stays for later moves.
                if (evtHub.updateByHandle(evt.ButtonNumber, target)) return;

                var moveLocation = ccg.pointFromCGPoint(evt.LocationInWindow);
                var localMoveLocation = nview.ctrl2view(nview, moveLocation);

                evtHub.perform((_evt, _tview)=>_tview._moveTrackLocal(_evt), localMoveLocation);
            }
        }

        [MethodImpl(_mi.NoInlining)]
        public override void TouchesCancelledWithEvent(NSEvent evt) => _touchesCancelled(this, evt, false);
        
        [MethodImpl(_mi.NoInlining)]
        private static void _touchesCancelled(NSView self, NSEvent evt, bool isMouse){
            if(self is NativeOsxView nview && nview._portableView is ITrackableView tview){
                object target;
                if(isMouse){ target = evt; }
                else { target = evt.TouchesForView(nview); }

                if (evtHub.updateByHandle(evt.ButtonNumber, target)) return;

                // A cancel carries no location, and the button's entry is removed afterwards just
                // as on release.
                evtHub.perform((_evt, _tview)=>_tview._cancelTrackLocal(_evt));
                evtHub.remove(evt.ButtonNumber);
            }
        }

        /// <summary>
        /// The static _layout cannot call base.Layout itself, so the base call is passed in wrapped
        /// in _baseLayout.
        /// </summary>
        [MethodImpl(_mi.NoInlining)]
        public override void Layout()
            => _layout(this, this._portableView, this._baseLayout);

        [MethodImpl(_mi.NoInlining)]
        public override void DrawRect(CGRect dirtyRect){
            base.DrawRect(dirtyRect);
            // The portable view paints only when it implements IBackgroundDrawing; otherwise only
            // the base drawing happens.
            if(_portableView is IBackgroundDrawing bgdraw){ draw(this); }
        }

        [MethodImpl(_mi.NoInlining)]
        public static void draw(INativeView view){
            var g = ccg.CurrentContextAsGraphics();
            g.clip(((NSView)view).Bounds);
            _draw(((NSView)view).Bounds.Height, (g2)=>((NativeOsxView)view).backgroundDrawing(g2));
        }

        [MethodImpl(_mi.NoInlining)]
        public static void _draw(double height, Action<IGraphics> draw){
            var g = ccg.CurrentContextAsGraphics();
            g.pushMatrix();
            // Translating by the height and scaling y by -1 puts y = 0 at the top. With a height
            // of 100, a point at y 10 lands at AppKit's y 90, counted from the bottom. pushMatrix
            // and popMatrix keep the flip from reaching later drawing.
            g.translate(0, height);
            g.scale(1,-1);
            draw(g);
            g.popMatrix();
        }

        [MethodImpl(_mi.NoInlining)]
        public void invalidate() => _invalidate(this);

        [MethodImpl(_mi.NoInlining)]
        public void relayout() => _relayout(this);

        [MethodImpl(_mi.NoInlining)]
        public override void AddSubview(NSView aView){
            // Setting the flag before the add means the next _layout runs onLayoutSubviews for the
            // new child.
            this.viewHierarchyModified = true;
            base.AddSubview(aView);
        }

        [MethodImpl(_mi.NoInlining)]
        public override void AddSubview(NSView aView, NSWindowOrderingMode place, NSView otherView){
            this.viewHierarchyModified = true;
            base.AddSubview(aView, place, otherView);
        }

        [MethodImpl(_mi.NoInlining)]
        public void addSubviews(INativeView[] views){
            this.viewHierarchyModified = true;
            // Each view goes through AddSubview in array order, so later views are stacked above
            // earlier ones.
            addPortableSubviews(this, views);
        }

        [MethodImpl(_mi.NoInlining)]
        public void removeSubview(INativeView view){
            // The flag is set on this view, while the given view leaves whatever superview it has.
            this.viewHierarchyModified = true;
            ((NSView)view).RemoveFromSuperview();
        }

        [MethodImpl(_mi.NoInlining)]
        internal static void addPortableSubviews(NSView nparent, INativeView[] views){
            // Each element is cast to NSView, so an element that is not an NSView throws
            // InvalidCastException.
            foreach(var view in views.Select(v => (NSView)v)){
                nparent.AddSubview(view);
            }
        }

        /// <summary>
        /// Goes through the parent setter, which detaches the view. Unlike removeSubview, it sets
        /// no view's relayout flag.
        /// </summary>
        [MethodImpl(_mi.NoInlining)]
        public static void removePortableSubview(INativeView view)
            => ((NativeOsxView)view).parent = null;
            
        [MethodImpl(_mi.NoInlining)]
        public static void _invalidate(NSView view){
            view.SetNeedsDisplayInRect(view.Bounds);
        }

        [MethodImpl(_mi.NoInlining)]
        public static void _relayout(NSView view){
            view.NeedsLayout = true;
        }

        /// <summary>
        /// Instead of resizing subviews, this only queues a change report for the parent. Without a
        /// NativeOsxView superview, nothing is queued.
        /// </summary>
        [MethodImpl(_mi.NoInlining)]
        public override void ResizeSubviewsWithOldSize(CGSize oldSize)
            => parentObservableIfAny?.setChanged();

        private bool     legacyFlag = false;
        [MethodImpl(_mi.NoInlining)]
        private static void _layout(NativeOsxView nview, IPortableView portableView, Action baseLayout){
            // Without a portable view this is a plain AppKit layout, and nothing is reported or
            // scheduled.
            if(portableView == null){ baseLayout(); return; }
            // The first layout only records the frame. After that, a different frame is reported
            // to the parent so that it lays its children out again.
            if(nview.lastFrame != null && nview.lastFrame != portableView.frame){
                nview.ensureParentNotificationChanged($"position of {nview})");
            }
            nview.lastFrame = portableView.frame;
            baseLayout();

            portableView.onLaidOutNative(nview);

            // Child layout is skipped while measuring. The flag is cleared before
            // onLayoutSubviews, so a subview added during that call sets it again and gets its own
            // pass.
            if(!portableView.isMeasuring && nview.needsToLayoutChildren){
                nview.viewHierarchyModified = false;
                portableView.onLayoutSubviews();
            }
                // Runs after every layout that has a portable view, whether or not anything was
                // reported.
                OsxAppDelegate.scheduleNotifications();
        }

        [MethodImpl(_mi.NoInlining)]
        public void create() {
        }
        [MethodImpl(_mi.NoInlining)]
        public void destroy() {
        }
        [MethodImpl(_mi.NoInlining)]
        public void performHapticFeedback() {
        }

        [MethodImpl(_mi.NoInlining)]
        public void captureAllPanning() {
        }
        [MethodImpl(_mi.NoInlining)] public override void KeyDown (NSEvent theEvent)
        {
            // The event never reaches the base NSView handler; it goes only to the portable view
            // chain.
            _keyDown(this._portableView, theEvent.Characters);
        }
        [MethodImpl(_mi.NoInlining)]
        public NativeOsxView() : base() { }

        private bool _isAnimating;
        private bool _isMeasuring;
        private bool _acceptKeyboardEvents;
        private bool _handlesDraggableTouch;

        private gd_notifications notifications;
        private gd_notifications lazyNotifications { [MethodImpl(_mi.NoInlining)]get => notifications ??= new gd_notifications(this); }

        private gd_parent_observable parentObservable;
        /// <summary>Tells the parent native view that this view moved or resized; none without a parent.</summary>
        private gd_parent_observable parentObservableIfAny {
            // Null unless the superview is a NativeOsxView. Once made, the same object is kept
            // even if the view later moves to another parent.
            [MethodImpl(_mi.NoInlining)]get => Superview is NativeOsxView ? (parentObservable ??= new gd_parent_observable(this)) : null;
        }

        public INativeView nativeSuperview { [MethodImpl(_mi.NoInlining)]get => Superview as INativeView; }

        public bool handlesDraggableTouch { [MethodImpl(_mi.NoInlining)]set => _handlesDraggableTouch = value; }

        private bool _userInteractionEnabled = true;
        public bool userInteractionEnabled { [MethodImpl(_mi.NoInlining)]set => _userInteractionEnabled = value; }

        public double cornerRadius {
            [MethodImpl(_mi.NoInlining)]set {
                // The view is made layer-backed and given a layer if it has none. gd_notifications
                // uses the same ??= step, so radius and background color can be set in either
                // order and share one layer.
                WantsLayer = true;
                Layer ??= new CALayer();
                Layer.CornerRadius = value;
            }
        }

        internal NSView parent {
            [MethodImpl(_mi.NoInlining)]get => Superview;
            [MethodImpl(_mi.NoInlining)]set {
                // Setting the current superview does nothing. Any other value detaches the view
                // first, and null only detaches it.
                if (value == Superview)
                    return;
                RemoveFromSuperview();
                value?.AddSubview(this);
            }
        }

        [MethodImpl(_mi.NoInlining)]
        public override bool AcceptsFirstResponder() => _acceptKeyboardEvents;

        [MethodImpl(_mi.NoInlining)]
        private void _baseLayout() => base.Layout();

        [MethodImpl(_mi.NoInlining)]
        private void setFrameSizeAndPosition(CGRect r) {
            SetFrameSize(r.Size);
            SetFrameOrigin(r.Location);
        }

        /// <summary>From a location in the window to one in <paramref name="view"/>.</summary>
        [MethodImpl(_mi.NoInlining)]
        private Vector ctrl2view(NSView view, Vector windowLocation)
            => ccg.pointFromCGPoint(view.ConvertPointFromView(new CGPoint(windowLocation.x, windowLocation.y), null));

        [MethodImpl(_mi.NoInlining)]
        private void backgroundDrawing(IGraphics g)
            => _portableView?.onPaint(g);

        /// <summary>Offers the typed characters to the portable view, then to its superviews, until one takes them.</summary>
        [MethodImpl(_mi.NoInlining)]
        private static void _keyDown(IPortableView view, string characters) {
            // The walk stops at the first view whose onKeyDown returns true; if none does, the key
            // ends unhandled at the top.
            for (var v = view; v != null; v = v.superview()) {
                if (v.onKeyDown(characters, specialKeyOf(characters)))
                    return;
            }
        }

        /// <summary>The key that typed <paramref name="characters"/>, when it types no character of its own.</summary>
        [MethodImpl(_mi.NoInlining)]
        private static SpecialKey? specialKeyOf(string characters) {
            // Only the first character counts. Null or empty input gives null, and so does any
            // ordinary character such as 'a'.
            if (string.IsNullOrEmpty(characters))
                return null;
            switch (characters[0]) {
                case '\r': case '\u0003': return SpecialKey.enter;
                case '\u001b': return SpecialKey.escape;
                case '\t': return SpecialKey.tab;
                case '\u007f': return SpecialKey.backspace;
                case '\uf728': return SpecialKey.delete;
                case '\uf700': return SpecialKey.up;
                case '\uf701': return SpecialKey.down;
                case '\uf702': return SpecialKey.left;
                case '\uf703': return SpecialKey.right;
                default: return null;
            }
        }

        /// <summary>
        /// Queues this view's change for its parent; without a NativeOsxView superview, nothing is
        /// queued.
        /// </summary>
        [MethodImpl(_mi.NoInlining)]
        private void ensureParentNotificationChanged(string reason)
            => parentObservableIfAny?.setChanged();

        /// <summary>
        /// Delivers the changes that views reported to their parents: each such parent lays its
        /// portable subviews out again on its next layout.
        /// </summary>
        [MethodImpl(_mi.NoInlining)]
        internal static void deliverNotifications() {
            // The pending list is copied and emptied under its lock, so views can queue again
            // while the copy is handled outside the lock.
            gd_parent_observable[] pending;
            lock (gd_parent_observable.changed) {
                pending = gd_parent_observable.changed.ToArray();
                gd_parent_observable.changed.Clear();
            }
            foreach (var o in pending) {
                // Clearing isChanged lets the view be queued again by its next change. Two changed
                // children of one parent both mark it, which has the same effect as one.
                o.isChanged = false;
                if (o.view.Superview is NativeOsxView p) {
                    p.viewHierarchyModified = true;
                    p.NeedsLayout = true;
                }
            }
        }

        /// <summary>
        /// One per view. The static changed list is shared by all views and also serves as its own
        /// lock.
        /// </summary>
        private sealed class gd_parent_observable {
            internal static readonly List<gd_parent_observable> changed = new List<gd_parent_observable>();
            internal readonly NativeOsxView view;
            internal bool isChanged;

            [MethodImpl(_mi.NoInlining)]
            internal gd_parent_observable(NativeOsxView view) { this.view = view; }

            [MethodImpl(_mi.NoInlining)]
            internal void setChanged() {
                lock (changed) {
                    // isChanged keeps a view in the list at most once between deliveries.
                    if (isChanged)
                        return;
                    isChanged = true;
                    changed.Add(this);
                }
            }
        }

        /// <summary>The portable view's settings that the native view shows: its background color.</summary>
        private sealed class gd_notifications {
            readonly NativeOsxView view;
            color backgroundColor;

            [MethodImpl(_mi.NoInlining)]
            internal gd_notifications(NativeOsxView view) { this.view = view; }

            internal color BackgroundColor {
                [MethodImpl(_mi.NoInlining)]get => backgroundColor;
                [MethodImpl(_mi.NoInlining)]set {
                    backgroundColor = value;
                    view.WantsLayer = true;
                    view.Layer ??= new CALayer();
                    // Channels are divided by 255, so 255 gives 1.0 and 128 about 0.502, since
                    // CGColor takes values from 0 to 1.
                    view.Layer.BackgroundColor = new CGColor(value.R / 255.0, value.G / 255.0, value.B / 255.0, value.A / 255.0);
                    view.invalidate();
                }
            }
        }
    }
}

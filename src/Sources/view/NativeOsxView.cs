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

namespace jalrofen.view {
    internal partial class NativeOsxView : NSView, IPlainNativeView, INativeView, IPlainNativeGroupView {

        private IPortableView _portableView;
        public IPortableView portableView { [MethodImpl(_mi.NoInlining)]get => _portableView; [MethodImpl(_mi.NoInlining)]set => _portableView = value; }

        public double alpha { [MethodImpl(_mi.NoInlining)]set => AlphaValue = value; }
        public bool hidden { [MethodImpl(_mi.NoInlining)]get => Hidden; [MethodImpl(_mi.NoInlining)]set => Hidden = value; }
        public rectangle frame { [MethodImpl(_mi.NoInlining)]get => new rectangle(Frame.X, Frame.Y, Frame.Width, Frame.Height); [MethodImpl(_mi.NoInlining)]set => setFrameSizeAndPosition(ccg.CGRectFromRectGD(value)); }
        public color backgroundColor {[MethodImpl(_mi.NoInlining)] get => _GDNotifications.BackgroundColor; [MethodImpl(_mi.NoInlining)] set => _GDNotifications.BackgroundColor = value; }

        public bool isAnimating { [MethodImpl(_mi.NoInlining)]set => _GDIsAnimating = value; }
        public bool isMeasuring { [MethodImpl(_mi.NoInlining)]set => _GDIsMeasuring = value; }
        

        public INativeView[] subviews { [MethodImpl(_mi.NoInlining)]get => Subviews.Where(view => view is INativeView).Select(view => (INativeView)view).ToArray(); }
        private bool viewHierarchyModified = false; 
        protected bool needsToLayoutChildren { [MethodImpl(_mi.NoInlining)]get=>viewHierarchyModified; }
        private rectangle lastFrame;

        public bool acceptKeyboardEvents { [MethodImpl(_mi.NoInlining)]set => _GDAcceptKeyboardEvents = value;}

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
            if(self is NativeOsxView nview && nview._portableView is ITrackableView tview){

                var startLocation = ccg.pointFromCGPoint(evt.LocationInWindow);
                var localLocation = nview.ctrl2view(nview, startLocation);

                object trackHandle;
                if(isMouse){ trackHandle = evt; }
                else { trackHandle = evt.TouchesForView(nview); }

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
            if(self is NativeOsxView nview && nview._portableView is ITrackableView tview){
                object target;
                if(isMouse){ target = evt; }
                else { target = evt.TouchesForView(nview); }

                if (evtHub.updateByHandle(evt.ButtonNumber, target)) return;

                var endLocation = ccg.pointFromCGPoint(evt.LocationInWindow);
                var localEndLocation = nview.ctrl2view(nview, endLocation);

                evtHub.perform((_evt, _tview)=>_tview._endTrackLocal(_evt), localEndLocation);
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

                evtHub.perform((_evt, _tview)=>_tview._cancelTrackLocal(_evt));
                evtHub.remove(evt.ButtonNumber);
            }
        }

        [MethodImpl(_mi.NoInlining)]
        public override void Layout()
            => _layout(this, this._portableView, this._baseLayout);

        [MethodImpl(_mi.NoInlining)]
        public override void DrawRect(CGRect dirtyRect){
            base.DrawRect(dirtyRect);
            if(_portableView is IBackgroundDrawing bgdraw){ draw(this); }
        }

        [MethodImpl(_mi.NoInlining)]
        public static void draw(INativeView view){
            var g = ccg.CurrentContextAsGraphics();
            g.clip(ccg.CGRectFromRectGD(view.frame));
            _draw(((NSView)view).Bounds.Height, (g2)=>((NativeOsxView)view).backgroundDrawing(g2));
        }

        [MethodImpl(_mi.NoInlining)]
        public static void _draw(double height, Action<IGraphics> draw){
            var g = ccg.CurrentContextAsGraphics();
            g.pushMatrix();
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
            addPortableSubviews(this, views);
        }

        [MethodImpl(_mi.NoInlining)]
        public void removeSubview(INativeView view){
            this.viewHierarchyModified = true;
            ((NSView)view).RemoveFromSuperview();
        }

        [MethodImpl(_mi.NoInlining)]
        internal static void addPortableSubviews(NSView nparent, INativeView[] views){
            foreach(var view in views.Select(v => (NSView)v)){
                nparent.AddSubview(view);
            }
        }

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

        [MethodImpl(_mi.NoInlining)]
        public override void ResizeSubviewsWithOldSize(CGSize oldSize)
            => _GDParentObservable?.setChanged();

        private bool     legacyFlag = false;
        [MethodImpl(_mi.NoInlining)]
        private static void _layout(NativeOsxView nview, IPortableView portableView, Action baseLayout){
            if(portableView == null){ baseLayout(); return; }
            if(nview.lastFrame != null && nview.lastFrame != portableView.frame){
                nview.ensureParentNotificationChanged($"position of {nview})");
            }
            nview.lastFrame = portableView.frame;
            baseLayout();

            portableView.onLaidOutNative(nview);

            if(!portableView.isMeasuring && nview.needsToLayoutChildren){
                nview.viewHierarchyModified = false;
                portableView.onLayoutSubviews();
            }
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
            _keyDown((IPortableView)this._portableView, theEvent.Characters);
        }
        [MethodImpl(_mi.NoInlining)]
        public NativeOsxView() : base() { }
    }
}

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.vectors;
using AppKit;
using CoreAnimation;
using CoreGraphics;
using _mi = System.Runtime.CompilerServices.MethodImplOptions;

namespace jalrofen.view {
    internal partial class NativeOsxView {

        private bool _GDIsAnimating;
        private bool _GDIsMeasuring;
        private bool _GDAcceptKeyboardEvents;
        private bool _GDHandlesHangabutDrags;

        private gd_notifications notifications;
        private gd_notifications _GDNotifications { [MethodImpl(_mi.NoInlining)]get => notifications ??= new gd_notifications(this); }

        private gd_parent_observable parentObservable;
        /// <summary>Tells the parent native view that this view moved or resized; none without a parent.</summary>
        private gd_parent_observable _GDParentObservable {
            [MethodImpl(_mi.NoInlining)]get => Superview is NativeOsxView ? (parentObservable ??= new gd_parent_observable(this)) : null;
        }

        public INativeView nativeSuperview { [MethodImpl(_mi.NoInlining)]get => Superview as INativeView; }

        public bool handlesHangabutDrags { [MethodImpl(_mi.NoInlining)]set => _GDHandlesHangabutDrags = value; }

        private bool _GDUserInteractionEnabled = true;
        public bool userInteractionEnabled { [MethodImpl(_mi.NoInlining)]set => _GDUserInteractionEnabled = value; }

        public double cornerRadius {
            [MethodImpl(_mi.NoInlining)]set {
                WantsLayer = true;
                Layer ??= new CALayer();
                Layer.CornerRadius = value;
            }
        }

        internal NSView parent {
            [MethodImpl(_mi.NoInlining)]get => Superview;
            [MethodImpl(_mi.NoInlining)]set {
                if (value == Superview)
                    return;
                RemoveFromSuperview();
                value?.AddSubview(this);
            }
        }

        [MethodImpl(_mi.NoInlining)]
        public override bool AcceptsFirstResponder() => _GDAcceptKeyboardEvents;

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
            for (var v = view; v != null; v = v.superview()) {
                if (v.onKeyDown(characters, specialKeyOf(characters)))
                    return;
            }
        }

        /// <summary>The key that typed <paramref name="characters"/>, when it types no character of its own.</summary>
        [MethodImpl(_mi.NoInlining)]
        private static SpecialKey? specialKeyOf(string characters) {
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

        [MethodImpl(_mi.NoInlining)]
        private void ensureParentNotificationChanged(string reason)
            => _GDParentObservable?.setChanged();

        /// <summary>
        /// Delivers the changes that views reported to their parents: each such parent lays its
        /// portable subviews out again on its next layout.
        /// </summary>
        [MethodImpl(_mi.NoInlining)]
        internal static void deliverNotifications() {
            gd_parent_observable[] pending;
            lock (gd_parent_observable.changed) {
                pending = gd_parent_observable.changed.ToArray();
                gd_parent_observable.changed.Clear();
            }
            foreach (var o in pending) {
                o.isChanged = false;
                if (o.view.Superview is NativeOsxView p) {
                    p.viewHierarchyModified = true;
                    p.NeedsLayout = true;
                }
            }
        }

        private sealed class gd_parent_observable {
            internal static readonly List<gd_parent_observable> changed = new List<gd_parent_observable>();
            internal readonly NativeOsxView view;
            internal bool isChanged;

            [MethodImpl(_mi.NoInlining)]
            internal gd_parent_observable(NativeOsxView view) { this.view = view; }

            [MethodImpl(_mi.NoInlining)]
            internal void setChanged() {
                lock (changed) {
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
                    view.Layer.BackgroundColor = new CGColor(value.R / 255.0, value.G / 255.0, value.B / 255.0, value.A / 255.0);
                    view.invalidate();
                }
            }
        }
    }
}

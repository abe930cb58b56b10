/*
 * Shows a portable list on the Mac as an NSScrollView whose document view is a flipped NSView, so
 * rows stack from the top down. submitData rebuilds everything from (category, key, item) tuples:
 * it makes headers and cells, hands them to the portable list with setSubviews, then fills them
 * with UpdateCell, gives them click actions and context menus, and finally stacks them with
 * layoutRows. rowsByKey, filled by submitData, is what scrollToRow looks keys up in. create must
 * run first: until it sets DocumentView, the methods that need the content view return without
 * doing anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using AppKit;
using CoreGraphics;
using jalrofen.drawing;
using jalrofen.nativeEvent;
using jalrofen.utils;
using jalrofen.vectors;

namespace jalrofen.view
{
    /// <summary>
    /// The Mac side of a PortableListView: a scroll view whose content stacks, for each category, its header
    /// and then one cell per entry. The cells are made and filled by the list's CreateCell and UpdateCell; a
    /// click on a cell calls onRowClicked, and a right click opens the list's context actions.
    /// </summary>
    internal class NativeOsxListView<CATEGORY, T> : NSScrollView, INativeListView<CATEGORY, T>
    {
        /// <summary>
        /// Height given in layoutRows to any row whose own frame height is zero or less.
        /// </summary>
        const double defaultRowHeight = 44;

        private PortableListView<CATEGORY, T> _portableView;
        /// <summary>
        /// Maps each entry's key to its cell. If two entries share a key, the later cell wins.
        /// </summary>
        private readonly Dictionary<string, IPortableView> rowsByKey = new Dictionary<string, IPortableView>();
        /// <summary>
        /// The cells of the current data in entry order, with headers left out.
        /// </summary>
        private readonly List<IPortableView> rows = new List<IPortableView>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NativeOsxListView()
        {
        }

        /// <summary>
        /// The scroll view's DocumentView: null before create, and a FlippedContentView after it.
        /// </summary>
        NSView contentView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return DocumentView; }
        }

        public IPortableView portableView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _portableView;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Any view that is not a PortableListView with the same type arguments leaves this
                // null, and layoutRows then does nothing.
                _portableView = value as PortableListView<CATEGORY, T>;
            }
        }

        public double alpha
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                AlphaValue = value;
            }
        }

        public bool hidden
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Hidden;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Hidden = value;
            }
        }

        public rectangle frame
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Frame.toNativeRectangle();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Frame = ccg.CGRectFromRectangle(value);
                // Lays the rows out again so they take the new width.
                layoutRows();
            }
        }

        private color _backgroundColor;
        public color backgroundColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _backgroundColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _backgroundColor = value;
                // Colour channels run 0–255 and are scaled to 0–1, so R 255 becomes 1.0. A fully
                // transparent colour switches background drawing off.
                BackgroundColor = NSColor.FromRgba(value.R / 255.0, value.G / 255.0, value.B / 255.0, value.A / 255.0);
                DrawsBackground = value.A > 0;
            }
        }

        public INativeView nativeSuperview
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Superview as INativeView;
            }
        }

        /// <summary>
        /// These three are accepted and ignored on this platform.
        /// </summary>
        public bool isAnimating { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        public bool isMeasuring { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        public bool userInteractionEnabled { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        public double cornerRadius
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A corner radius needs a layer, so layer backing is turned on and a layer is made
                // if there is none.
                WantsLayer = true;
                Layer ??= new CoreAnimation.CALayer();
                Layer.CornerRadius = value;
            }
        }

        public INativeView[] subviews
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Only subviews that are INativeView are returned; any others are skipped.
                return contentView == null ? new INativeView[0]
                    : contentView.Subviews.OfType<INativeView>().ToArray();
            }
        }

        /// <summary>
        /// Shows the entries: the rows of the former data go, and each category gets its header (if the list
        /// makes one) and a cell per entry, made by CreateCell and filled by UpdateCell.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void submitData(ValueTuple<CATEGORY, string, T>[] src)
        {
            var list = _portableView;
            var views = new List<IPortableView>();
            var made = new List<IPortableStrongReferenceView>();
            rowsByKey.Clear();
            rows.Clear();

            // hasCategory makes the first entry open a category even when it equals
            // default(CATEGORY). Only adjacent equal categories share a header: A, A, B gets two
            // headers, and A, B, A gets three.
            var hasCategory = false;
            var lastCategory = default(CATEGORY);
            for (int i = 0; i < src.Length; i++)
            {
                var (category, key, item) = src[i];
                if (!hasCategory || !EqualityComparer<CATEGORY>.Default.Equals(category, lastCategory))
                {
                    hasCategory = true;
                    lastCategory = category;
                    // A missing generator, or a generator that returns null, adds no header view.
                    var header = list.HeaderGenerator == null ? null : list.HeaderGenerator(category);
                    if (header != null)
                        views.Add(header);
                }

                var cell = list.CreateCell(list, item);
                made.Add(cell);
                views.Add(cell);
                // made holds the cells at the same indices as src, so the second loop can pair
                // made[i] with src[i].
                rows.Add(cell);
                rowsByKey[key] = cell;

                // Menus are only staged here, because a cell's native view exists only once
                // setSubviews has run.
                if (list.contextHandlers != null && list.contextHandlers.Length > 0)
                    contextMenus[cell] = contextMenu(list, item);
            }

            list.setSubviews(views.ToArray()); // each view is made as it is added, once
            // Filling and click actions come after setSubviews so that the native views exist. The
            // index passed to UpdateCell counts entries only, not headers.
            for (int i = 0; i < src.Length; i++)
            {
                var (_, _, item) = src[i];
                var cell = made[i];
                if (list.UpdateCell != null)
                    list.UpdateCell(cell, item, i);
                if (cell is APortableView<INativeCellView> clickable)
                {
                    // portableCell is null for a clickable cell that is not a PortableCellView,
                    // and onRowClicked then gets null.
                    var portableCell = cell as PortableCellView;
                    clickable.Action = _ => list.onRowClicked?.Invoke(portableCell, item);
                }
            }
            // A cell whose native view is not an NSView gets no menu. The staging map is cleared
            // so the next submit starts empty.
            foreach (var entry in contextMenus)
                if (entry.Key.nativeView is NSView nsCell)
                    nsCell.Menu = entry.Value;
            contextMenus.Clear();
            layoutRows();
        }

        readonly Dictionary<IPortableView, NSMenu> contextMenus = new Dictionary<IPortableView, NSMenu>();

        /// <summary>
        /// The menu of the list's context actions for an entry: choosing one calls handleContextAction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static NSMenu contextMenu(PortableListView<CATEGORY, T> list, T item)
        {
            var menu = new NSMenu();
            foreach (var action in list.contextHandlers)
            {
                var commandId = action.commandId;
                // An item is titled with its action's text, or with the command id when the text
                // is null. Each handler keeps its own command id and entry.
                menu.AddItem(new NSMenuItem(action.text ?? commandId, (sender, e) => list.handleContextAction?.Invoke(commandId, item)));
            }
            return menu;
        }

        /// <summary>
        /// Stacks the headers and cells one under the other, across the list's width, each keeping its height.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void layoutRows()
        {
            // Before create, or without a portable list, there is nothing to lay out.
            if (contentView == null || _portableView == null)
                return;

            var width = Frame.Width;
            double y = 0;
            // All of the portable list's subviews, headers and cells alike, go from y 0 downward.
            // For example, heights 0 and 30 put the first row at y 0 with height 44 and the second
            // at y 44, which makes the content 74 tall.
            foreach (var view in _portableView.subviews)
            {
                var height = view.frame.Height > 0 ? view.frame.Height : defaultRowHeight;
                view.frame = new rectangle(0, y, width, height);
                y += height;
            }
            // The document view takes the total height so the scroll view can reach every row.
            contentView.SetFrameSize(new CGSize(width, y));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void scrollToRow(string key, bool animated)
        {
            // An unknown key leaves the scroll position unchanged.
            if (!rowsByKey.TryGetValue(key, out var row))
                return;

            // Scrolls the clip view to the row's top, which in flipped coordinates is its frame Y.
            // An animated scroll takes 0.25 s; otherwise the duration is 0.
            NSView.Animate(animated ? 0.25 : 0, () => ContentView.ScrollToPoint(new CGPoint(0, row.frame.Y)));
        }

        /// <summary>
        /// The three settings are kept so that applyElasticity can combine them, whichever one was
        /// set last.
        /// </summary>
        bool scrollEnabled = true, bounces = true, alwaysBounceVertical;

        /// <summary>A list that does not scroll shows no scroller and does not bounce.</summary>
        public bool ScrollEnabled
        {
            set { scrollEnabled = value; HasVerticalScroller = value; applyElasticity(); }
        }

        public bool ScrollIndicatorVisible
        {
            // The scroller shows only when scrolling is enabled. Setting ScrollEnabled resets it
            // to that setting.
            set { HasVerticalScroller = value && scrollEnabled; }
        }

        public bool AlwaysBounceVertical
        {
            set { alwaysBounceVertical = value; applyElasticity(); }
        }

        public bool Bounces
        {
            set { bounces = value; applyElasticity(); }
        }

        void applyElasticity()
        {
            // Scrolling on with bounces on gives Automatic, or Allowed when alwaysBounceVertical
            // is set. If either scrolling or bounces is off, the result is None.
            VerticalScrollElasticity = !scrollEnabled || !bounces ? NSScrollElasticity.None
                : alwaysBounceVertical ? NSScrollElasticity.Allowed : NSScrollElasticity.Automatic;
        }

        public Thickness ContentInset
        {
            set
            {
                // Automatic insets are switched off so that the insets set here are kept.
                AutomaticallyAdjustsContentInsets = false;
                ContentInsets = new NSEdgeInsets((nfloat)value.Top, (nfloat)value.Left, (nfloat)value.Bottom, (nfloat)value.Right);
            }
        }

        public void SetContentScrollPosition(double y)
        {
            // ContentView is the scroll view's clip view, not the document view that contentView
            // returns.
            ContentView.ScrollToPoint(new CGPoint(0, y));
        }

        /// <summary>
        /// wireEvents and unwireEvents have nothing to connect on this platform.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void wireEvents()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void unwireEvents()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void addSubviews(INativeView[] views)
        {
            // Before create there is no content view, and the views are not added.
            if (contentView == null)
                return;
            for (var idx = 0; idx < views.Length; idx++)
                contentView.AddSubview((NSView) views[idx]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void removeSubview(INativeView view)
        {
            ((NSView) view).RemoveFromSuperview();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void invalidate()
        {
            // Marks the whole bounds for redrawing.
            SetNeedsDisplayInRect(Bounds);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void relayout()
        {
            // Rows get their frames first, then the portable view lays out its subviews inside
            // them.
            layoutRows();
            NativeEventCoordinator.shouldLayoutSubviews(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Layout()
        {
            // After AppKit's layout, the portable view is invalidated and the rows are laid out
            // again.
            base.Layout();
            NativeEventCoordinator.shouldInvalidateLayout(this);
            relayout();
        }

        private class FlippedContentView : NSView
        {
            /// <summary>
            /// Flipped so that y grows downward from the top, matching how layoutRows stacks rows
            /// from 0.
            /// </summary>
            public override bool IsFlipped
            {
                [MethodImpl(MethodImplOptions.NoInlining)]get { return true; }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void create()
        {
            // Until this runs, contentView is null and rows can be neither added nor laid out.
            DocumentView = new FlippedContentView();
            HasVerticalScroller = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void destroy()
        {
            // Only unwires events, which does nothing here.
            unwireEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void performHapticFeedback()
        {
        }
    }
}

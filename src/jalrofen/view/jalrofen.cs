/*
 * Holds view helpers for theme-driven buttons, callbacks batched onto the main thread, grouped
 * list data, a horizontally paged container and a header label. The menu button paints a wide
 * caption through a temporary round button that the icon-button styler configures from the
 * selected theme, after it has adjusted that button's text colour against its own background. The
 * pager keeps three linked pieces of state: the committed page, a pending target page and a
 * transition flag. Moving the offset sets the target and the flag, and the scroll handler commits
 * the target and clears both once the rounded offset reaches it.
 */
using System;
using System.Collections.Generic;

namespace jalrofen.view
{
	using jalrofen.config;
	using jalrofen.core.config;
	using jalrofen.view;
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Linq;

	internal static class IconButtonUtils
	{
		/// <summary>
		/// Chooses base and highlight stylesheets by theme.isModern, then sizes the button to its
		/// intrinsic content at the origin, so callers that need another position must set Frame
		/// after this call.
		/// </summary>
		public static void style(RoundButtonUIViewEx btn, theme theme, Nullable<jalrofen.drawing.color> prerenderBackground = null) {
			// Taken from buttonTextColor in both modes, so the modern highlight's text uses this
			// colour rather than IconButtonTextColor.
			jalrofen.drawing.color fg = theme.buttonTextColor;
			
			// Only modern themes get the extended shadow; classic themes instead get a shadow
			// colour parsed from the theme's CSS string.
			btn.extendedShadow = theme.isModern;
			btn.Styles.base_ = new stylesheet() {
				Bg = theme.isModern ? theme.IconButtonBackgroundColor : theme.buttonBackgroundColor,
				Fg = theme.isModern ? theme.IconButtonTextColor : theme.buttonTextColor,
				ShadowColor = theme.isModern ? jalrofen.drawing.color.Transparent: jalrofen.util.Cv.parseCssColor(theme.buttonShadowColorCss),
				BorderColor = theme.isModern ? theme.IconButtonBackgroundColor : theme.buttonBorderColor
			};
			
			if (theme.isModern) {
				// The modern highlight uses the fixed Tomato background instead of a theme colour.
				btn.Styles.highlight = new stylesheet(stylesheet.empty, btn.Styles.base_) {
					Bg = jalrofen.drawing.colors.Tomato,
					Fg = fg
				};
			} else {
				btn.Styles.highlight = new stylesheet(stylesheet.empty, btn.Styles.base_) {
					Bg = theme.buttonHoverColor,
					Fg = fg
				};
			}
			
			btn.Frame = new jalrofen.drawing.rectangle(0, 0, btn.intrinsicContentWidth, btn.intrinsicContentHeight);
		}
	}
}

namespace jalrofen.view
{
	using jalrofen.drawing;
	using jalrofen.util;
	using jalrofen.config;
	using jalrofen.xrpc;
	using System;

	internal class LabelButtonUIViewEx : PortableButton
	{
		/// <summary>
		/// When true, a caption wider than 95% of the button is shrunk, but never below 75% of its
		/// transform-corrected height.
		/// </summary>
		public bool fitFontSize = true;
		
		private string _caption;
		/// <summary>
		/// Write-only; each assignment requests a redisplay so the new text is painted.
		/// </summary>
		public string Caption
		{
			set
			{
				_caption = value;
				invalidate(InvalidationFlags.Redisplay);
			}
		}
		
		protected override void drawForegroundHandler(IGraphics g)
		{
			// Floods the whole surface with the colour found at the top-right pixel, so whatever
			// was there becomes one flat fill.
			g.Clear(g.GetPixel(width - 1, 0));
			
			var text = _caption;
			g.save();
			
			var t = g.Transform;
			// Mapping the origin and the two unit vectors through the current transform gives its
			// x and y scale factors.
			var inVec = new jalrofen.drawing.point[] {
				new jalrofen.drawing.point(0, 0), new jalrofen.drawing.point(1, 0), new jalrofen.drawing.point(0, 1)
			};
			var outVec = new jalrofen.drawing.point[3];
			t.transform(inVec, 0, outVec, 0, 3);
			var r = CurrentStyle;
			// FontSize times the root of the mean squared axis scales; e.g. a uniform scale of 2
			// gives sqrt(0.5*4+0.5*4)=2, so FontSize 12 becomes 24.
			var textHeight = (int)(r.FontSize * Math.Sqrt(0.5 * (outVec[1] - outVec[0]).LengthSquared + 0.5 * (outVec[2] - outVec[0]).LengthSquared));
			
			var textSize = g.MeasureString(text, r.Ff, textHeight);
			var maxTextWidth = (int)(width * 0.95f);
			
			if (fitFontSize && textSize.width > maxTextWidth)
			{
				// Example: width 200 gives maxTextWidth 190; a 380-wide caption gives 0.5, clamped
				// to 0.75, so height 24 becomes 18 and the text may still overflow.
				var textScale = (float)maxTextWidth / textSize.width;
				textScale = Math.Max(textScale, 0.75f);
				textHeight = (int)Math.Round(textHeight  * textScale);
			}
			
			var tr = new textRenderer(new jalrofen.drawing.rectangle(g.GetClipExtents().a / 2, g.GetClipExtents().b / 2), text, new Font(r.Ff, textHeight))
			{
				hAlign = alignment.center,
				vAlign = alignment.center,
				color = r.Fg
			};
			
			// Replaces the whole transform, scale included, with a plain translation to the
			// centre; this is why the scale was folded into textHeight beforehand.
			g.Transform = new matrix(1, 0, 0, 1, Math.Min(width, frame.Width) / 2, Math.Min(height, frame.Height) / 2);
			
			var extents = tr.paint(g);
			// Undoes both the translation and the clear's graphics state from save().
			g.restore();
		}
	}
}

namespace jalrofen.view
{
	using jalrofen.config;
	using jalrofen.core;
	using jalrofen.core.config;
	using jalrofen.drawing;
	using jalrofen.xrpc;
	using System;
	using System.Collections.Generic;

	internal class ListenersLauncher
	{
		/// <summary>
		/// Guarded by a lock because enqueueing and draining both touch it.
		/// </summary>
		private readonly List<Action> listeners = new List<Action>();

		/// <summary>
		/// Only the call that finds the list empty schedules a main-thread dispatch; later calls
		/// before the drain just append, so a burst of enqueues costs one dispatch.
		/// </summary>
		public void enqueueListenerFromMainThread(Action a)
		{
			bool wasEmpty;
			lock (this.listeners)
			{
				wasEmpty = listeners.Count == 0;
				listeners.Add(a);
			}

			if (wasEmpty) {
				NativeWindowSet.OnMainThread(listenersWrapperFromMainThread);
			}
		}
		
		public void listenersWrapperFromMainThread(Action wrapped)
		{
			Action[] listenersClone;
			
			lock (this.listeners)
			{
				// Copying and clearing under the lock lets listeners run without holding it; an
				// action enqueued while they run finds the list empty and schedules a fresh
				// dispatch for the next batch.
				listenersClone = this.listeners.ToArray();
				this.listeners.Clear();
			}
			
			foreach (Action listener in listenersClone)
			{
				// If a listener throws, the rest of this batch and wrapped are skipped, and the
				// cleared actions are not retried.
				listener();
			}

			// The dispatched action runs only after every queued listener has run.
			wrapped();
		}
	}
}

namespace jalrofen.view
{
	using jalrofen;
	using jalrofen.util;
	using jalrofen.config;
	using jalrofen.xrpc;
	using System;
	using System.Collections.Generic;
	using System.Linq;

	internal class ListViewSource<CATEGORY, ENTRY>
	{
		public int Count {
			get;
		}
		
		public CATEGORY[] Keys {
			get;
		}

		readonly Dictionary<string, int> lookupByKey;
		readonly int maximumColumnsPerRow;
		readonly CATEGORY[] categoriesInOrder;
		
		/// <summary>
		/// Groups flat tuples by category in first-seen order; Count is the number of categories
		/// and lookupByKey maps each category's ToString() to its index. E.g. (A,x),(B,y),(A,z)
		/// gives order [A,B], Count 2, lookup {A:0,B:1}.
		/// </summary>
		public ListViewSource((CATEGORY groupLabel, string key, ENTRY value)[] data) {
			this.maximumColumnsPerRow = 1;
			this.lookupByKey = new Dictionary<string, int>();
			var groupByKey = new Dictionary<CATEGORY, Dictionary<string, ENTRY>>();
			var orderedKeys = new List<CATEGORY>();
			
			for (int i = 0, n = data.Length; i < n; i++) {
				(CATEGORY groupLabel, string key, ENTRY value) = data[i];
				
				if (!groupByKey.ContainsKey(groupLabel)) {
					orderedKeys.Add(groupLabel);
				}
				
				if (!groupByKey.TryGetValue(groupLabel, out var orderedTags)) {
					groupByKey[groupLabel] = orderedTags = new Dictionary<string, ENTRY>();
				}
				
				// The same key is allowed under different categories but not twice under one.
				if (orderedTags.ContainsKey(key)) {
					throw new InvalidOperationException($"Dictionary contains a duplicate entry with key {key} under section {groupLabel}.");
				}
				
				orderedTags[key] = value;
				
			}


			this.Count = orderedKeys.Count;
			
			this.categoriesInOrder = orderedKeys.ToArray();

			this.Keys = orderedKeys.ToArray();
			
			this.lookupByKey = new Dictionary<string, int>();
			for (int i = 0, n = orderedKeys.Count; i < n; i++) {
				this.lookupByKey[orderedKeys[i].ToString()] = i;
			}
		}
		
		/// <summary>
		/// Unlike the tuple constructor, Count here is the total number of entries and lookupByKey
		/// maps each entry key to its flat index, with a repeated key overwritten by the later one.
		/// E.g. {A:[x,y,z], B:[w]} gives Count 4, w→3 and maximumColumnsPerRow 3.
		/// </summary>
		public ListViewSource(Dictionary<CATEGORY, (string key, ENTRY value)[]> data) {
			// default(CATEGORY) is non-null only for non-nullable value types, so this rejects
			// e.g. key 0 for int while reference-type categories skip the check.
			if (default(CATEGORY) != null && data.ContainsKey(default(CATEGORY))) {
				throw new NotSupportedException("Empty category is not supported.");
			}

			int maximumColumnsPerRow = 0;
			this.lookupByKey = new Dictionary<string, int>();
			// Sized to the exact total of all entry arrays, so k ends equal to its length.
			var entriesGrouped = new (CATEGORY category, string key, ENTRY value)[data.Sum(e => e.Value.Length)];
			int k = 0;
			
			foreach (var category in data) {
				int w = 0;
				
				foreach (var e in category.Value) {
					entriesGrouped[k] = (category.Key, e.key, e.value);
					
					lookupByKey[e.key] = k;
					
					w += 1;
					k++;
				}
				
				maximumColumnsPerRow = Math.Max(maximumColumnsPerRow, w);
			}
			
			this.maximumColumnsPerRow = Math.Max(1, maximumColumnsPerRow);
			this.Keys = data.Keys.ToArray();
			this.categoriesInOrder = data.Keys.ToArray();
			this.Count = entriesGrouped.Length;
		}
	}
}

namespace jalrofen.view
{
	using jalrofen;
	using jalrofen.util;
	using jalrofen.config;
	using jalrofen.core.config;
	using jalrofen.drawing;
	using jalrofen.xrpc;
	using System;

	internal class MenuButton : PortableButton
	{
		string _caption;
		/// <summary>
		/// Like SubCaption and both icons, write-only and triggering a redisplay when set.
		/// </summary>
		public string Caption
		{
			set
			{
				_caption = value;
				invalidate(InvalidationFlags.Redisplay);
			}
		}

		string _subCaption;
		public string SubCaption
		{
			set
			{
				_subCaption = value;
				invalidate(InvalidationFlags.Redisplay);
			}
		}

		string _leftIcon;
		public string leftIcon
		{
			set
			{
				this._leftIcon = value;
				invalidate(InvalidationFlags.Redisplay);
			}
		}

		string _rightIcon;
		public string rightIcon
		{
			set
			{
				this._rightIcon = value;
				invalidate(InvalidationFlags.Redisplay);
			}
		}

		/// <summary>
		/// Draws nothing, so only the foreground handler paints this button.
		/// </summary>
		protected override void drawBackgroundHandler(IGraphics g)
		{
		}
		
		protected override void drawForegroundHandler(IGraphics g)
		{			
			if (!string.IsNullOrWhiteSpace(_caption))
			{
				var r = CurrentStyle;
				var normalStyle = this.NormalStyle;
				var bgColor = normalStyle.Bg;
				var fgColor = normalStyle.Fg;
                                
				// Modern themes are treated as dark: the text colour is darkened toward the
				// background when light-mode contrast is low, or lightened when dark-mode contrast
				// is low, using a separate threshold per mode.
				bool isDark = theme.selected.isModern;
				var expectedWhiteRatio = isDark ? 1.0375656717881165 : 1.326294389150431;
				if (!isDark && bgColor.transparentOn(colors.White).toGrayScale() <= expectedWhiteRatio) {
					fgColor = backdropHelper.makeColorDarkerTowardTargetColor(fgColor, bgColor, isDark);
				} else if (isDark && bgColor.transparentOn(colors.Black).toGrayScale() >= expectedWhiteRatio) {
					fgColor = backdropHelper.makeColorLighterTowardTargetColor(fgColor, bgColor, isDark);
				}
				
				
				var text = _caption;

				// A temporary styled button is used to measure the caption and, when it is too
				// wide, to paint it with the adjusted text colour.
				var styleButton = new RoundButtonUIViewEx();
				IconButtonUtils.style(styleButton, theme.selected, backgroundColor);
				styleButton.Styles.base_.Fg = fgColor;
				styleButton.Styles.highlight.Fg = fgColor;
				styleButton.Styles.disabled = styleButton.Styles.base_.copy();
				var disabledFg = styleButton.Styles.disabled.Fg;
				// The disabled state gets a radial gradient centred at (-0.33w, 0.5h) with radius
				// 1.5w, and text alpha cut to a third.
				styleButton.Styles.disabled.Bg = new Pattern(new radialGradientPattern(new point(-width * 0.33f, height * 0.5f), 0, new point(-width * 0.33f, height * 0.5f), width * 1.5f, colors.Transparent, colors.Transparent, new colorStop(0.5f, normalStyle.Bg.withAlpha(0.5f)), new colorStop(1, normalStyle.Bg.withAlpha(0.25f))));
				styleButton.Styles.disabled.Fg = jalrofen.drawing.color.FromRbg(disabledFg.r, disabledFg.g, disabledFg.b, disabledFg.a * 0.333);
				// E.g. FontSize 30 gives 1.5, which multiplies the temporary button's dpiScale.
				var iconSize = r.FontSize / 20.0f;
				styleButton.Caption = text;
				var styleFrame = new jalrofen.drawing.rectangle(0, 0, styleButton.intrinsicContentWidth, this.height);
				
				// A caption whose intrinsic width reaches this button's width is painted by the
				// temporary button; a narrower one is rendered directly between the icon areas.
				if (styleButton.intrinsicContentWidth >= width)
				{					
					styleButton.Frame = styleFrame;
					styleButton.Width = styleButton.intrinsicContentWidth;
					styleButton.Height = styleButton.intrinsicContentHeight;
					styleButton.dpiScale = iconSize * styleButton.dpiScale;
					styleButton.paint(g);

					
					g.save();
					g.Clip(new jalrofen.drawing.rectangle(width - 1 - (theme.selected.ratio16By9 ? 14 : 16) + 1, 0, 0, 0));
					drawIcons(g, fgColor);
					g.restore();
				}
				else
				{
					drawIcons(g, fgColor);
					var width = this.width;
					var height = this.height;
					g.save();
					// The strip excludes the left icon area and a right inset, both wider when the
					// theme is 16:9.
					g.Clip(new jalrofen.drawing.rectangle(0 + (theme.selected.ratio16By9 ? 40 : 30) -1, 0, width -1 - (theme.selected.ratio16By9 ? 14 : 16), height));
					var textRenderer = new textRenderer(new jalrofen.drawing.rectangle(0 + 40 + 5, 0, width - 40 - 40, height), text, r.Ff, (float)r.FontSize)
					{
						vAlign = alignment.center,
						color = fgColor
					};
					textRenderer.paint(g);
					g.restore();
				}
			}
			
			if (string.IsNullOrWhiteSpace(_caption))
			{
				// With no visible caption only the icons are drawn, in the normal style's text
				// colour.
				drawIcons(g, this.NormalStyle.Fg);
			}
		}
		
		private void drawIcons(IGraphics g, color foreground)
		{
			// At the design height the scale is 1, so the pause bars sit at x 9 and 9+12+4=25,
			// each 12 wide and 22 tall.
			var scale = height / ArtifactResolver.DesignPixelHeight;

			// Only the names "play", "pause" and "heart" produce shapes; any other value draws
			// nothing.
			if (_leftIcon == "play") {
				g.FillPath(IconStore.TabArrowHead(new point(10 * scale, 10 * scale), new point(30 * scale, 20 * scale)), foreground);
			} else if (_leftIcon == "pause") {
				g.FillPath(new rectangle(9 * scale, 9 * scale, 12 * scale, 22 * scale), foreground);
				g.FillPath(new rectangle(9 * scale + 12 * scale + 4 * scale, 9 * scale, 12 * scale, 22 * scale), foreground);
			}
			
			if (_rightIcon == "heart") {
				// The heart is 32 units square, placed 64 (16:9) or 56 scaled units left of the
				// right edge.
				g.FillPath(IconStore.heart.subPath(new point(width - (theme.selected.ratio16By9 ? 64 : 56) * scale, 8 * scale), 32 * scale), foreground);
			}
		}
	}
}

namespace jalrofen.view
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using Newtonsoft.Json;
	using jalrofen;
	using jalrofen.app;
	using jalrofen.core;
	using jalrofen.drawing;
	using jalrofen.util;
	using jalrofen.config;
	using jalrofen.xrpc;

	internal class NativePolyfillViewPagerView : PortablePolyfillView, INativeViewPagerView
	{

		/// <summary>
		/// Is a page transition currently in progress?
		/// </summary>
		public bool isTransitioning
		{
			get;
			private set;
		}

		/// <summary>
		/// LoadedViews returns a copy, so callers can't change this list.
		/// </summary>
		readonly List<IScrollTabPage> loadedPages = new List<IScrollTabPage>();
		public IScrollTabPage[] LoadedViews
		{
			get
			{
				return this.loadedPages.ToArray();
			}
		}
		
		readonly HashSet<IPortableView> viewsThatNeedRefresh = new HashSet<IPortableView>();
		
		public int Count
		{
			get;
			private set;
		}

		/// <summary>
		/// Null until the first transition completes, so CurrentPage reports 0 until then;
		/// targetPage is non-null only while a transition is pending.
		/// </summary>
		int? currentPage;
		int? targetPage;

		int? InstantaneousPage
		{
			get {
				var scrollView = this.scrollView;
				if (scrollView == null) {
					return null;
				}
				
				// Rounds the page position; e.g. offset 650 with width 400 gives 1.625, i.e. page
				// 2.
				return (int?)Math.Round(scrollView.contentOffset.x / scrollView.frame.Width);
			}
		}
		
		public double FractionScrolled
		{
			get
			{
				var scrollView = this.scrollView;
				if (scrollView == null) {
					return 0;
				}
				
				// Unrounded, so the same example gives 1.625.
				return scrollView.contentOffset.x / scrollView.frame.Width;
			}
		}

		public int CurrentPage
		{
			get
			{
				return currentPage ?? 0;
			}
		}
		
		PortableHorizontalScrollView scrollView;

		PortablePageControl pageControl;
		
		// These are used to determine if the content needs the re-layout.
		private rectangle? lastLayoutFrame;
		private rectangle? lastPageControlFrame;

		public bool disableLazyLoading {
			set {
			}
		}
		
		bool isGestureConsumed;

		public override void onCreate()
		{
		}
		
		public override void LayoutSubviews()
		{
			// Relayout happens only on the first pass or when the width changes; a height-only
			// change leaves the content size as it is.
			var diff = (this.lastLayoutFrame == null || this.lastLayoutFrame.Value.Width != this.frame.Size.Width);
			if (diff)
			{
				var scrollView = this.scrollView;
				
				scrollView.frame = new jalrofen.drawing.rectangle(0, 0, this.frame.Size.Width, this.frame.Size.Height);
				scrollView.contentSize = new jalrofen.drawing.size(this.frame.Size.Width * this.Count, this.FrameSizeInDp.Height);

				this.lastLayoutFrame = this.frame;
				// Re-applies the offset for the current tab so the visible page stays aligned to
				// the new page width.
				this.setOffsetForContentView(this.tabIndex, false);
			}
			
			if (!(this.lastPageControlFrame == null || this.lastPageControlFrame.Value != this.pageControl.frame))
			{
				this.lastPageControlFrame = this.pageControl.frame;
			}
		}

		public void setPages(IScrollTabPage[] newPages)
		{
			System.Diagnostics.Debug.Assert(InMainThread());
			
			if (this.scrollView != null) // Only in Mac.
			{
				var obj = newPages.to(getElem:p => (p as IPortableView));
				// Pages loaded now but absent from newPages are unloaded before any refresh
				// scroll.
				var hiddenViews = this.loadedPages.exclude(o => obj.contains(o)).toList();
				
				// We must do this first to ensure the connection is dereferenced *properly*.
				this.unloadViewAsSubviewVC(this, hiddenViews);
				
				if (this.loadedPages.Exists(p => p.needsPageRefresh)) {
					setOffsetForContentView(this.tabIndex, true);
				}
			}
		}

		public override void wireEvents()
		{
			NativeViewHelper.wireEvents(this);
		}

		public override void unwireEvents()
		{
			NativeViewHelper.unwireEvents(this);
		}

		/// <summary>
		/// This must be called in main thread.
		/// </summary>
		/// <param name="tabIndex">Tab Index | 0-Based</param>
		public void scrollToPage(int tabIndex, bool animated)
		{
			scrollToPage(tabIndex, animated, false);
		}

		private void scrollToPage(int tabIndex, bool animated, bool layoutOnly)
		{
			this.setOffsetForContentView(tabIndex, animated);
		}
		
		/// <param name="tabIndex">The tab index horizontal.</param>
		private void setOffsetForContentView(int tabIndex, bool animated)
		{
			if (this.scrollView == null)
			{
				return;
			}
			
			var scrollView = this.scrollView;
			// The page indicator updates at once, before the scroll finishes.
			this.pageControl.currentPage = tabIndex;
			
			var frameSize = scrollView.frame.Size;
			// E.g. width 400 and index 2 give x 800.
			var contentOffset = new jalrofen.drawing.point(frameSize.Width * tabIndex, frameSize.Height * 0);

			if (this.currentPage != tabIndex) {
				if (this.targetPage != null) {
					// A request for the page already being scrolled to is ignored, so the running
					// animation isn't restarted.
					if (this.targetPage == tabIndex) {
						return;
					}
				}
				
				this.isTransitioning = true;
				this.targetPage = tabIndex;
				scrollView.setContentOffsetAnimated(contentOffset, true);
			} else {
				// Already on this page: jump to the offset with no transition state.
				scrollView.contentOffset = (contentOffset);
			}
		}


		/// <summary>
		/// Only the first page with that number is considered, and onPageEntered fires at most once
		/// per needsPageRefresh flag.
		/// </summary>
		void refreshTabDataIfNeeded(int pageNumber) {
			foreach (var t in this.loadedPages)
			{
				if (t.page == pageNumber)
				{
					if (t.needsPageRefresh)
					{
						t.onPageEntered();
						t.needsPageRefresh = false;
					}
					break;
				}
			}
		}
		
		public void markAllContentViewsDirty()
		{
			System.Diagnostics.Debug.Assert(InMainThread(), "This method is meant to be called from main thread.");
			foreach (var t in this.loadedPages)
			{
				// A set, so repeated calls don't add a page twice.
				this.viewsThatNeedRefresh.Add(t);
			}
		}

		void contentScrolledHandler() {
			var pageNumber = this.InstantaneousPage;
			
			if (pageNumber != null && this.pageControl.currentPage != pageNumber.Value)
			{
				this.pageControl.currentPage = pageNumber.Value;
			}
			
			if (targetPage != null) {
				// Completion fires once the offset passes the midpoint; from page 0 to 1 at width
				// 400, offset 200 rounds to 0 under banker's rounding, 201 to 1.
				if (InstantaneousPage == targetPage) {
					currentPage = (int)targetPage;
					
					foreach (var t in this.loadedPages) {
						if (t.page == pageNumber){
							t.onPageVisited();
							break;
						}
					}
					isTransitioning = false;
					targetPage = null;
				}
			}
		}
		
		public void disablePageControl()
		{
		}
		
		public override void destroy()
		{
			// Events are unwired before the base teardown runs.
			this.unwireEvents();
			base.destroy();
		}
	}
}

namespace jalrofen.view
{
	using jalrofen;
	using jalrofen.config;
	using jalrofen.drawing;

	internal class NativeViewHelper
	{
		internal static void wireEvents(INativeView self)
		{
		}

		internal static void unwireEvents(INativeView self)
		{
		}
		/// <summary>
		/// Pre-order, depth-first: the action sees each container before any of its subviews.
		/// </summary>
		public static void runRecursively(INativeView nview, System.Action<INativeView> a)
		{
			a(nview);
			if (nview is INativeContainer container)
			{
				for (int i = 0, n = container.subviews.Count; i < n; i++)
				{
					var child = container.subviews[i];
					runRecursively(child, a);
				}
			}
		}
	}
}

namespace jalrofen.view
{
	using jalrofen.config;
	using jalrofen.text;
	using jalrofen.util;
	using jalrofen.xrpc;
	using jalrofen.view;
	using System;

	internal class PlainHeader : PortableStrongReferenceView
	{
		public PortableLabelView TextLabel;
		
		public override void create()
		{
			base.create();
		}

		public override void LayoutSubviews()
		{
			base.LayoutSubviews();
			
			var dpiScale = this.dpiScale;

			// Hack : Immediately layout subviews after dpiScale changed.
			redisplayIfNeeded();
			
			var fontInfo = stylesheet.empty;
			fontInfo.Ff = Assets.DemiBoldShmupe;
			fontInfo.FontSize = 13 * dpiScale;

			var secondaryFontInfo = stylesheet.empty;
			secondaryFontInfo.Ff = Assets.Boondock4fCondensedOblique;
			secondaryFontInfo.FontSize = 14 * dpiScale;
			
			// TextLabel must be assigned before the first layout, since it is used here; it gets
			// 12 scaled units of margin on each side.
			TextLabel.Frame = new jalrofen.drawing.rectangle(12 * dpiScale, 10 * dpiScale, width - 2 * 12 * dpiScale, 0);
			
			// E.g. dpiScale 2 gives fonts 26 and 28, display width width-48 and display height
			// 80-40=40.
			TextLabelUtils.formatMarkupUntilValid(TextLabel, TextLabel.Text, new SpanFormatter(PortableApplication.singleInstance) {
				primary = fontInfo,
				secondary = secondaryFontInfo,
				_2ForceDisplayWidth = width - 2 * 12 * dpiScale,
				_3ForceDisplayHeight = 40 * dpiScale - (12 + 8) * dpiScale
			});
		}
	}
}

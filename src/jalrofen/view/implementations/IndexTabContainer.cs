/*
 * Lays out a horizontal strip of cross-section tab icons, each tabWidth wide, and draws a one-unit
 * selection bar under the current tab. addTabView styles and adds the tabs. The click handler
 * built in wireEvents and setSelectedTab both set currentPage, and LayoutSubviews reads it to
 * place the bar.
 */
using System;
using System.Collections.Generic;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.geometric;
using jalrofen.vectors;
using AppKit;
using ixsavo.view.crosssections.library;
using System.Linq;

namespace jalrofen.view
{
	class IndexTabContainer : PortableHorizontalScrollView
	{
		public readonly List<CrossSectionTabIcon>
			tabs = new List<CrossSectionTabIcon> ();
	
		public double tabWidth { get; } = 44;
		
		color _highlighterColor;
		/// <summary>
		/// The colour is stored even before the highlighter exists, because LayoutSubviews creates
		/// the highlighter later and copies this colour into it.
		/// </summary>
		public color highlighterColor{
			set{
				_highlighterColor = value;
				if(highlighterView != null)
				highlighterView.fillColor = _highlighterColor;
			}
		}

		public SelectionHighlighter highlighterView;

		public Action<int> TabSelected;
		int currentPage = 0;

		public override void create ()
		{
			foreachNativeView (auguments, (_, vargs) => {
				foreach (var view in tabs)
				{
					view.nativeView.view.configureInView (vargs);
				}
			});
		}

		public override void wireEvents ()
		{
			authorViewEvent (ev => {
				if (ev is ClickEvent)
				{
					// Tabs are hit-tested in order. The first whose frame contains the click point
					// is slapped, becomes currentPage and is passed to TabSelected, so overlapping
					// tabs resolve to the lower index.
					for(int a = 0, l = tabs.Count; a < l; a++)
					{
						var t = tabs[a];
						if (t.nativeView.frame.contains (ev.relativeLocation))
						{
							t.nativeView.slap();
							this.currentPage = a;
							if(TabSelected != null)
							TabSelected(a);
							break;
						}
					}
				}
				else if(ev is MouseEvent)
				{
					var mev = (MouseEvent)ev;
					if(mev.cursorSet == MouseEvent.MOUSE_CURSOR_SET.POINTING_HAND){
						mev.setCursor(NSCursor.PointingHandCursor, ev.source, ev.relativeLocation);
					}
				}
			});
		}

		public override void unwireEvents ()
		{
		}

		public void addTabView (CrossSectionTabIcon tab)
		{
			// Each appearance is derived from a darker base via next. Highlighted is one step
			// above the default and slapped is three steps above.
			tab.view.defaultAppearance = UILabel.DefaultAppearance.Darker.next (-5);
			tab.view.highlightedAppearance = tab.view.defaultAppearance.next (+1);
			tab.view.slapAppearance = tab.view.defaultAppearance.next (+3);
			tab.view.invalidate ();
			tabs.Add (tab);
			
			addSubView (tab);
		}

		public override void LayoutSubviews ()
		{
			var basey = 0.0;
			var w = this.tabWidth;
			var idx = 0;
			foreach (var tab in tabs) {
				// Tab i sits at x = tabWidth × i, so with the default 44 the third tab starts at
				// 88. Because basey is zero, each tab fills the full height.
				tab.frame = new rectangle (w * idx++, basey, w,
					size.height - basey * 2);
			}

			if(highlighterView == null)
			{
				highlighterView = new SelectionHighlighter();
				highlighterView.fillColor = _highlighterColor;
				addSubView(highlighterView);
			}

			// An index at or past the tab count leaves the bar where it was. Otherwise the bar
			// spans the selected tab's width along its bottom unit.
			if(currentPage < tabs.Count)
			{
				highlighterView.frame = new rectangle(tabs[currentPage].frame.x, tabs[currentPage].frame.height - 1, tabs[currentPage].frame.width, 1);
			}
			
			base.LayoutSubviews ();
		}
		
		public void setSelectedTab (int currentPage){
			this.currentPage = currentPage;
			invalidate();
		}
		
		public class SelectionHighlighter: APortableView {
			color _fillColor;
			public color fillColor{set{
					_fillColor = value;
				}}
			
			public override void paint (IGraphics g)
			{
				g.FillRectangles(_fillColor, new rectangle(0,0,size.width,size.height));
				base.paint (g);
			}

			Vector size => frame.size;
		}

		Vector size => frame.size;

		void authorViewEvent(Action<view_event> handler)
		{
		}
	}
	
}

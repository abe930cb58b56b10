/*
 * Forwards page lists and page scrolling to each native pager view. It installs callbacks that
 * invalidate this view and relay scroll and user-interaction events to the handlers set through
 * scrolled and UserInteracted.
 */
using System;
using jalrofen.app;
using jalrofen.values;

using jalrofen.drawing;
using jalrofen.vectors;

namespace jalrofen.view
{
	class PortableViewPagerView : APortableView<INativeViewPagerView>
	{
		private Action<IPortableView> _scrolled;
		public Action<IPortableView> scrolled { set{_scrolled = value;}
		}
	
		private Action<IPortableView> _userInteracted;
		public Action<IPortableView> UserInteracted { set{_userInteracted = value;}
		}
		
		public Padding pagerPadding;
		
		public void setPages(IScrollTabPage[] pages){
			this.foreachNativeView(auguments, (_, vargs) =>{
				// These callbacks are reinstalled each time setPages runs. Invalidation happens
				// before the scrolled handler is called.
				vargs._nativeView.Scrolled = (sender)=>{
					this.invalidate();
					_scrolled(sender);
				};
				
				vargs._nativeView.UserInteracted = (sender) =>{
					
					_userInteracted(sender);
				};
				
				vargs._nativeView.setPages (pages);
			});
		}
			
		public void scrollToPage (IScrollTabPage page, bool animated)
		{
			this.foreachNativeView(auguments, (_, vargs) =>{
				vargs._nativeView.scrollToPage(page, animated);				
			});
			
		}
	}
}

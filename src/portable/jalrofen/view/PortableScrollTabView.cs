/*
 * Declares a scrolling tab view that pairs a pager content view with an index tab container and
 * records the last scroll fraction applied; its methods contain no statements.
 */
using System;

namespace jalrofen.view
{
    class PortableScrollTabView : APortableView
    {
        protected PortableViewPagerView contentView;

        protected IndexTabContainer indexView;

        Action<IPortableView> userInteracted;

        double lastFractionScrolledApplied;

        public Action<IPortableView> UserInteracted { set { } }

        public override void create() { }

        public override void LayoutSubviews() { }

        public override void wireEvents() { }

        public override void unwireEvents() { }

        void contentScrolledHandler() { }

        void tabSelectedHandler(int tabIndex) { }

        protected void scrollToPage(int tabIndex, bool animated) { }

        void setOffsetForNavigationView(double fractionScrolled) { }

        /// <summary>
        /// Each entry pairs a scroll tab page with the view shown for it.
        /// </summary>
        protected void setPages((IScrollTabPage, IPortableView)[] pagesWithTabs) { }

        public virtual void markAllContentViewsDirty() { }

        void onContentViewInteracted(IPortableView s) { }

        void onIndexViewInteracted(IPortableView obj) { }
    }
}

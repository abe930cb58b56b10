using System;
using System.Runtime.CompilerServices;
using AppKit;
using CoreGraphics;
using _mi = System.Runtime.CompilerServices.MethodImplOptions;

namespace jalrofen.view
{
    /// <summary>
    /// The Mac side of a PortableViewPagerView: the pages stand side by side, each as wide as the pager, moved so
    /// that the current one fills it.
    /// </summary>
    internal class NativeOsxViewPagerView : NativeOsxView, INativeViewPagerView
    {
        IScrollTabPage[] pages = new IScrollTabPage[0];
        int currentPage;
        Action<IPortableView> _scrolled;
        Action<IPortableView> _userInteracted;

        public Action<IPortableView> Scrolled { [MethodImpl(_mi.NoInlining)] set => _scrolled = value; }
        public Action<IPortableView> UserInteracted { [MethodImpl(_mi.NoInlining)] set => _userInteracted = value; }

        /// <summary>
        /// Shows the pages in place of the former ones, from the first.
        /// </summary>
        [MethodImpl(_mi.NoInlining)]
        public void setPages(IScrollTabPage[] pages)
        {
            this.pages = pages;
            currentPage = 0;
            if (portableView is APortableView<INativeViewPagerView> pager)
                pager.setSubviews(pages);
            layoutPages();
        }

        [MethodImpl(_mi.NoInlining)]
        public void scrollToPage(IScrollTabPage page, bool animated)
        {
            var index = Array.IndexOf(pages, page);
            if (index < 0)
                return;

            NSView.Animate(animated ? 0.25 : 0, () => { currentPage = index; layoutPages(); });
            _scrolled?.Invoke(page);
        }

        [MethodImpl(_mi.NoInlining)]
        void layoutPages()
        {
            var size = Frame.Size;
            for (int i = 0; i < pages.Length; i++)
            {
                if (pages[i].nativeView is NSView page)
                    page.Frame = new CGRect((i - currentPage) * size.Width, 0, size.Width, size.Height);
            }
        }

        /// <summary>
        /// A press on the pager is the user handling it.
        /// </summary>
        [MethodImpl(_mi.NoInlining)]
        public override void MouseDown(NSEvent evt)
        {
            _userInteracted?.Invoke(portableView);
            base.MouseDown(evt);
        }

        [MethodImpl(_mi.NoInlining)]
        public override void Layout()
        {
            layoutPages();
            base.Layout();
        }
    }
}

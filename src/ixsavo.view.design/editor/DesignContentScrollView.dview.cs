using System;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.design.editor
{
    internal partial class DesignContentScrollView
    {
        /// <summary>
        ///     The user's context; the view the design screen puts behind the content (made once the content has its native view).
        /// </summary>
        private readonly user_context _userContext;
        private readonly Func<DesignContentScrollView, IPortableView> makeBackgroundView;
        private IPortableView backgroundView;

        public DesignContentScrollView()
        {
        }

        public DesignContentScrollView(user_context userContext, Func<DesignContentScrollView, IPortableView> makeBackgroundView)
        {
            _userContext = userContext;
            this.makeBackgroundView = makeBackgroundView;
        }

        public override void onCreate()
        {
            base.onCreate();
            backgroundView = makeBackgroundView?.Invoke(this);
        }

        /// <summary>
        ///     The frame of the content scrolled: its size, placed where the scroll offset puts it.
        /// </summary>
        public rectangle scrollableContentFrame =>
            new rectangle(frame.x - (contentOffset?.x ?? 0), frame.y - (contentOffset?.y ?? 0), contentSize?.x ?? frame.width, contentSize?.y ?? frame.height);
    }
}

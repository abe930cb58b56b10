using jalrofen.drawing;
using System;

namespace jalrofen.view
{
    // A titled panel the user enters a value in, driven by its controller. It floats over its top view, else over
    // the view it is wired to, and covers it.
    class input_panel : PortableGroupView
    {
        public readonly string title;
        public readonly PanelController controller;
        readonly PortableGroupView topView;

        public input_panel(string _title, PanelController _controller, PortableGroupView _top_view = null)
        {
            title = _title;
            controller = _controller;
            topView = _top_view;
        }

        public void wireEvents(PortableGroupView host)
        {
            var over = topView ?? host;
            over.addSubviews(this);
            frame = new rectangle(0, 0, over.frame.width, over.frame.height);
        }

        /// <summary>Where the user's input is given (the controller puts its items in it).</summary>
        public readonly PortableGroupView user_input = new PortableGroupView();

        /// <summary>Told once the panel floats over its view.</summary>
        public event Action<IPortableView> onFloating;
    }
}

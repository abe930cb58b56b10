using jalrofen.drawing;

namespace jalrofen.view
{
    // What an input panel asks the user for: the panel hands the user's input to it.
    partial class PanelController
    {
    }

    // A titled panel the user enters a value in, driven by its controller. It floats over its top view, else over
    // the view it is wired to, and covers it.
    partial class input_panel : PortableGroupView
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
    }
}

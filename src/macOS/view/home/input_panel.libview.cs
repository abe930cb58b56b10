using System;
using jalrofen.drawing;

namespace jalrofen.view
{
    partial class PanelController
    {
        /// <summary>Set by the panel shown: closes it.</summary>
        public Action close;
    }

    partial class input_panel
    {
        /// <summary>Where the user's input is given (the controller puts its items in it).</summary>
        public readonly PortableGroupView user_input = new PortableGroupView();

        /// <summary>Told once the panel floats over its view.</summary>
        public event Action<IPortableView> onFloating;

        /// <summary>Floats the panel over the host (wireEvents), with its input area, until its controller closes it.</summary>
        public void floatOver(PortableGroupView host)
        {
            wireEvents(host);
            addSubviews(user_input);
            user_input.frame = new rectangle(0, 0, frame.width, frame.height);
            controller.close = () => (topView ?? host).removeSubview(this);
            onFloating?.Invoke(this);
        }
    }
}

using System;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.crosssections.library
{
    /// <summary>A button kept clear of the screen's unsafe edges (the notch, rounded corners) while enabled.</summary>
    class PortableSafeAreaView : PortableButton
    {
        public bool enableSafeArea { set => padding = new Padding(value ? 8 : 0); }
    }
}

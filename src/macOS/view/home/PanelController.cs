using System;

namespace jalrofen.view
{
    // What an input panel asks the user for: the panel hands the user's input to it.
    class PanelController
    {
        /// <summary>Set by the panel shown: closes it.</summary>
        public Action close;
    }
}

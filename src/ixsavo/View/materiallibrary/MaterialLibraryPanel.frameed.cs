using System;
using jalrofen.view;

namespace ixsavo.view.materiallibrary {
    // What the frame editor's tool panel asks of the material library.
    partial class MaterialLibraryPanel {
        /// <summary>A material row was picked.</summary>
        public event Action<PortableCellView, material_list_view_row> materialSelected;

        public void receiveProps() => initializeFromCurrentState();

        /// <summary>The material database changed: the list is read again.</summary>
        public void _callback_reloadList() => initializeFromCurrentState();
    }
}

using System;
using beamer.crosssection.info;
using jalrofen.view;

namespace ixsavo.view.geometrylibrary {
    // What the frame editor's tool panel (FrameToolPanel) asks of the section picker.
    partial class SelectCrossSectionPanel : PortableGroupView {
        bool hasUnsavedChanges, shouldAddNewShape;

        /// <summary>A section (and its turn in degrees clockwise) was picked.</summary>
        public event Action<ShapeInfo, int> onCrossSectionSelect;

        public void setHasUnsavedChanges(bool value) => hasUnsavedChanges = value;

        public void setShouldAddNewShape(bool value) => shouldAddNewShape = value;

        /// <summary>Shows the list again with the current units and database.</summary>
        public void receiveProps() => LayoutSubviews();

        /// <summary>The section database changed: the list is read again.</summary>
        public void _callback_reloadList() => receiveProps();
    }
}

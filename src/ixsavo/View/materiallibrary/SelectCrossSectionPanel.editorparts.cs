using jalrofen.view;

namespace ixsavo.view.geometrylibrary {
    // The section picker, as the design editor's tool panel holds it.
    partial class SelectCrossSectionPanel : PortableGroupView {
    }
}

using ixsavo.view.design.casespanel;

namespace ixsavo.view.design.frame {
  // What the frame editor's tool panel asks of the controller.
  partial class FrameDesignViewController {
    /// <summary>The member picked in the editor, as the tool panel reads it.</summary>
    public FrameInteractionController diagramsInteractionController { get; } = new FrameInteractionController();

    public void receiveProps(beam_cell_view_data[] cells) {
    }

    public void receiveSelectedBeam() {
    }
  }
}

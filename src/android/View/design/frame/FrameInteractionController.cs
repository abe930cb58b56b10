using System;
using ixsavo.view.design.casespanel;

namespace ixsavo.view.design.frame {
  /// <summary>The frame editor's selection, which the tool panel follows.</summary>
  class FrameInteractionController {
    public event Action onSelectionChanged;

    public frame_selected_beams selectedBeam { get; } = new frame_selected_beams();

    public frame_member_loads selectedLoadController { get; } = new frame_member_loads();
  }
}

using System;
using ixsavo.view.design.casespanel;

namespace ixsavo.view.design.frame {
  /// <summary>The members picked in the frame editor.</summary>
  class frame_selected_beams {
    public beam_cell_view_data[] edm_cross_section_variables = new beam_cell_view_data[0];
  }

  /// <summary>The frame editor's selection, which the tool panel follows.</summary>
  class FrameInteractionController {
    public event Action onSelectionChanged;

    public frame_selected_beams selectedBeam { get; } = new frame_selected_beams();

    public frame_member_loads selectedLoadController { get; } = new frame_member_loads();
  }
}

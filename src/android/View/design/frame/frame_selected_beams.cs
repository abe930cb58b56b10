using System;
using ixsavo.view.design.casespanel;

namespace ixsavo.view.design.frame {
  /// <summary>The members picked in the frame editor.</summary>
  class frame_selected_beams {
    public beam_cell_view_data[] edm_cross_section_variables = new beam_cell_view_data[0];
  }
}

using System;
using jalrofen.view;
using ixsavo.model.design;

namespace ixsavo.view.design.casespanel
{
	/// <summary>The loads of the member picked in the frame editor (the beam design it stands for).</summary>
	class frame_member_loads
	{
		public IBeamSetupModel loadCaseVM;
	}

	// What the frame editor's tool panel asks of the list of the frame's beams.
	partial class BeamPanel
	{
		/// <summary>A beam's material (its cell and render hint) or section button was picked: the tool panel opens the library.</summary>
		public event Action<PortableCellView, string> onUserSelectedMaterial;
		public event Action<LabelButtonUIViewEx> onSelectCrossSection;

		public readonly frame_member_loads loadCasesPanel = new frame_member_loads();

		/// <summary>The beams the panel is about (the selected members).</summary>
		public void receiveBeams_target(beam_cell_view_data[] beams) => receiveProps(beams);
	}
}

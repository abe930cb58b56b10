using System;
using ixsavo.model.design;

namespace ixsavo.view.design.casespanel
{
	/// <summary>The loads of the member picked in the frame editor (the beam design it stands for).</summary>
	class frame_member_loads
	{
		public IBeamSetupModel loadCaseVM;
	}
}

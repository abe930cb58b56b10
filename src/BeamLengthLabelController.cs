using ixsavo.view.beam.controller;

namespace ixsavo.view.beam.length
{
	internal partial class BeamLengthLabelController : BindableLabelController, IBeamViewLabelController, IBindableLabelController, ISelectableController
	{
		private BeamView boundBeamView;
	}
}

using beamer.localization;

namespace ixsavo.model.design.loads
{
	// The designation the load editor (LoadEditView) shows a distributed load's inputs by.
	internal partial class LoadModelEx
	{
		public const string LINEAR_DISTRIBUTED_LOAD_DESIGNATION = Strings.BEAM_LOAD_LINEAR_DISTRIBUTED_LOAD;
	}
}

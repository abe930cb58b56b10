/*
 * The beam palette's hinge support, named by LoadModelNames.HINGE, with a flag saying whether it
 * carries both tension and compression.
 */
namespace ixsavo.model.design.loads
{
	internal class HingeSupport : AbstractLoadOrSupportModel
	{
		private bool _can_support_in_tension_and_compression;

		public bool can_support_in_tension_and_compression
		{
			get => _can_support_in_tension_and_compression;
			set => _can_support_in_tension_and_compression = value;
		}

		public override string model_name_02 => LoadModelNames.HINGE;
	}
}

/*
 * The beam palette's fixed support, named by LoadModelNames.FIXED.
 */
namespace ixsavo.model.design.loads
{
	internal class FixedSupport : AbstractLoadOrSupportModel
	{
		public override string model_name_02 => LoadModelNames.FIXED;
	}
}

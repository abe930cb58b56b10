/*
 * The beam palette's point force, named by LoadModelNames.FORCE.
 */
namespace ixsavo.model.design.loads
{
	internal class ForceLoad : AbstractLoadOrSupportModel
	{
		public override string model_name_02 => LoadModelNames.FORCE;
	}
}

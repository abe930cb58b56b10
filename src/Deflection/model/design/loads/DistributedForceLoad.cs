/*
 * The beam palette's distributed force, named by LoadModelNames.DISTRIBUTED_FORCE.
 */
namespace ixsavo.model.design.loads
{
	internal class DistributedForceLoad : AbstractLoadOrSupportModel
	{
		public override string model_name_02 => LoadModelNames.DISTRIBUTED_FORCE;
	}
}

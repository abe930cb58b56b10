/*
 * The beam palette's moment load, named by LoadModelNames.MOMENT.
 */
namespace ixsavo.model.design.loads
{
	internal class MomentLoad : AbstractLoadOrSupportModel
	{
		public override string model_name_02 => LoadModelNames.MOMENT;
	}
}

/*
 * The palette's spring support; paletteFor gives it a stiffness of 200.
 */
namespace ixsavo.model.design.loads.support
{
	internal class SpringSupport : AbstractLoadOrSupportModel
	{
		public override string model_name_02 => LoadModelNames.SPRING_SUPPORT;
	}
}

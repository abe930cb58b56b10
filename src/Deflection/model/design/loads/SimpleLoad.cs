/*
 * The palette's simple support; paletteFor falls back to it for unknown names.
 */
namespace ixsavo.model.design.loads
{
	internal class SimpleLoad : AbstractLoadOrSupportModel
	{
		public override string model_name_02 => LoadModelNames.SIMPLE;
	}
}

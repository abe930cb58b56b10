using jalrofen.drawing;

namespace ixsavo.view.beam.icons
{
	internal partial class ForceIcon : IconRenderer
	{
	}
}

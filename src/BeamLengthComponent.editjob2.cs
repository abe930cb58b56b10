using jalrofen.vectors;

namespace ixsavo.view.beam.length
{
	internal partial class BeamLengthComponent
	{
		Vector labelHalfSize = Vector.Zero;

		// The length label, when the location is within its text about its centre (once laid out).
		public BeamLengthLabelController labelAt(Vector location)
		{
			var layout = beamLengthLabelController.LabelLayout;
			if (!isVisible || layout == null)
				return null;
			var d = location - layout.center;
			return System.Math.Abs(d.x) <= labelHalfSize.x && System.Math.Abs(d.y) <= labelHalfSize.y ? beamLengthLabelController : null;
		}
	}
}

namespace ixsavo.view.beam.loads
{
	internal abstract partial class LoadView
	{
		// The label that edits the load's magnitude.
		public BeamObjectLabelController magnitudeMarker => magnitudeLabelController;
	}
}

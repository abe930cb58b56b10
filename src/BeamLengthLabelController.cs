using ixsavo.view.beam.controller;

namespace ixsavo.view.beam.length
{
	internal partial class BeamLengthLabelController : BindableLabelController, IBeamViewLabelController, IBindableLabelController, ISelectableController
	{
		private BeamView boundBeamView;

		public BeamView beamView {
			// Setting the beam view also hooks storeWrittenLength to the end of editing, so a
			// typed length reaches the design only when editing stops.
			set { boundBeamView = value; onStoppedEditing = storeWrittenLength; }
		}

		// The beam's length is edited on this label.
		public bool allowEditing => true;

		public override void invalidate() => boundBeamView.invalidate();

		// Lays the label out centred at (x, y), its text of the size (scale is half of it).
		public void getScreenCentered(double x, double y, jalrofen.vectors.Vector scale)
		{
			// Only scale.y reaches the layout. Drift is turned off so the label stays over the
			// line's centre.
			LabelLayout = LabelLayout.getScreenCentered(x, y, scale.y, 0, allowDrift: false, nudgeDirectionUp: false);
			updateScreenPosition();
		}

		public void draw(jalrofen.drawing.IGraphics g)
		{
			var length = boundBeamView.designModel.beamLength;
			// Shown in the controller's user length unit, or in the default one when there is no
			// controller.
			MarkerValue = new jalrofen.numerics.value_with_units(length.value, length.units, (boundBeamView.controller?.userUnits ?? jalrofen.config.LightweightUserUnitsFacade._default).unitFor(jalrofen.numerics.MeasurementType.Length));
			draw(g, boundBeamView.ForegroundColor);
		}

		public override ixsavo.view.numpad.NumpadState readFromModel()
		{
			var length = boundBeamView.designModel.beamLength;
			// The numpad starts in the user's length unit, else in the length's display units,
			// else in its stored units.
			var state = new ixsavo.view.numpad.NumpadState { units = boundBeamView.controller?.userUnits?.unitFor(jalrofen.numerics.MeasurementType.Length) ?? length.displayUnits ?? length.units };
			state.value = length;
			return state;
		}

		public override void writeToModel(double? value, jalrofen.numerics.unit_info units)
		{
			// A null entry leaves any earlier typed length as it was.
			if (value == null)
				return;
			// Only buffered here; the design changes in storeWrittenLength.
			writtenLength = new jalrofen.numerics.value_with_units(value.Value, units);
			invalidate();
		}

		// The length typed is the design's (one revision) once its editing stops, unless it is the length the beam has.
		jalrofen.numerics.value_with_units? writtenLength;
		void storeWrittenLength()
		{
			// A value equal to the beam's current one writes nothing. A null writeBeamLength also
			// writes nothing. The controller itself must be set.
			if (writtenLength is jalrofen.numerics.value_with_units v && v.value != boundBeamView.designModel.beamLength.value)
				boundBeamView.controller.writeBeamLength?.Invoke(v);
			// Cleared either way, so a later stop with nothing typed writes nothing.
			writtenLength = null;
		}
	}
}

/*
 * Binds a numpad-edited label to a support's vertical spring constant. readFromModel and
 * writeToModel reach the model through the bound controller's beamModel, and only when it is a
 * ConstraintModel. Invalidation runs the optional callback and, for a bound support, also asks the
 * controller to refresh the displayed spring constant for this label's marker type.
 * material_controller must be set before any member that reads the model is used, because it is
 * dereferenced without a check.
 */
using System;
using beamer.scenarios;

using ixsavo.view.beam.controller;

using ixsavo.model.design.material;
using ixsavo.model.design.supports;
using ixsavo.model.design.beam;

using static ixsavo.model.design.beam.external_beam_drawing_model_link.KMarkerLabeler;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.ixsavo.design;

namespace ixsavo.view.beam
{
	class SpringConstantLabelController : BindableLabelController, IBeamObjectLabelController
	{
		MarkerType switchingOnMarkerType;

		IThingOnABeamInteractionController material_controller;

		Action invalidateCallback;

		public MarkerType MarkerType { get => switchingOnMarkerType; set => switchingOnMarkerType = value; }
		public IThingOnABeamInteractionController viewModelController { get => material_controller; set => material_controller = value; }

		/// <summary>
		/// Editing is allowed when the controller is a rubberband or the label is bound to a
		/// constraint.
		/// </summary>
		public bool allowEditing => material_controller.isRubberband || boundBeamEndpoint;

		public Action onInvalidate { set => invalidateCallback = value; }

		// Whether the label belongs to a support on the beam, whose spring constant it shows.
		bool boundBeamEndpoint => model != null;

		private ConstraintModel model
		{
			get
			{
				return material_controller.beamModel as ConstraintModel;
			}
		}

		public override ixsavo.view.numpad.NumpadState readFromModel()
		{
			// Without a constraint model the numpad shows the zero spring constant. Its units are
			// the value's display units when set, otherwise its stored units.
			var k = model?.springConstantY ?? ConstraintModel.zeroSpringConstant;
			var state = new ixsavo.view.numpad.NumpadState { units = k.displayUnits ?? k.units };
			state.value = k;
			return state;
		}

		/// <summary>
		/// Writes nothing when no constraint is bound. A cleared value (null) is stored as 0 in the
		/// given units.
		/// </summary>
		public override void writeToModel(double? _value, jalrofen.numerics.unit_info units)
		{
			if (model != null)
			{
				model.springConstantY = new jalrofen.numerics.value_with_units(_value ?? 0, units);
			}
		}
        /// <summary>
        /// A bound label runs the callback and then refreshes the displayed spring constant. An
        /// unbound label only runs the callback, and nothing happens when no callback is set.
        /// </summary>
        public override void invalidate()
        {
			if (boundBeamEndpoint) {
				if (invalidateCallback != null) {
					invalidateCallback ();
				}
				material_controller.updateDisplayedK (switchingOnMarkerType);
				return;
			}

			invalidateCallback?.Invoke();
        }
	}
}

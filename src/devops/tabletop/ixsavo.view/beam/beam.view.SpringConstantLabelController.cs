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

		public MarkerType MarkerType { set => switchingOnMarkerType = value; }
		public IThingOnABeamInteractionController viewModelController { set => material_controller = value; }

		public bool allowEditing => material_controller.isRubberband || boundBeamEndpoint;

		public Action onInvalidate { set => invalidateCallback = value; }

		private ConstraintModel model
		{
			get
			{
				return material_controller.beamModel as ConstraintModel;
			}
		}

		public override void writeToModel(double? _value, jalrofen.numerics.unit_info units)
		{
			if (model != null)
			{
				model.material.writeValue(_value ?? 0, units);
			}
		}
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

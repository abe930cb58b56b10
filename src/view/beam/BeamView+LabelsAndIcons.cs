using System;
using jalrofen.vectors;
using jalrofen.extensions;
using beamer.view_model.beam;
using jalrofen.numerics.number_formatting;
using beamer.model.render;
using jalrofen.drawing;
using jalrofen.extensions.system.drawing;
using jalrofen.numerics.ex.display;
using ixsavo.model.solver;
using ixsavo.view.design.geometry;
using jalrofen.view;
using jalrofen.belvotor;
using jalrofen.app_mode.view;
using System.Runtime.CompilerServices;
using beamer.crosssection.info;
using ixsavo.view.render;
using ixsavo.model.design.loads;

namespace ixsavo.view.beam {
	internal partial class BeamObjectLabelController
		: BindableLabelController
			, IBeamObjectLabelController {
		static readonly controller.DistributedForceLabelService distributedForceLabelService = new controller.DistributedForceLabelService();
		MarkerType markerType;
		controller.IThingOnABeamInteractionController viewModelController_;
		Action currentDisabledCallback;
		public MarkerType MarkerType {
			get { return markerType; }
			set {
				markerType = value;
			}
		}
		
		public controller.IThingOnABeamInteractionController viewModelController {
			get { return viewModelController_; }
			set {
				this.viewModelController_ = value;
			}
		}
		
		/// <summary>
		/// The beam anchor's label is never editable.
		/// </summary>
		public bool allowEditing => markerType != MarkerType.BEAM_ANCHOR;
		/// <summary>A load's magnitude is signed (the numpad's ± works on it); positions and lengths keep this type's settings.</summary>
		public override string settingsId => markerType == MarkerType.Magnitude1 ? nameof(MarkerType.Magnitude1) : base.settingsId;
		
		/// <summary>
		/// The value the label edits, chosen by marker type: the position for the anchor and for
		/// loads or supports, the magnitude for Magnitude1. Any other type throws.
		/// </summary>
		jalrofen.numerics.value_with_units beamLength {
			[MethodImpl (MethodImplOptions.NoInlining)]
			get {
				switch (markerType) {
					case MarkerType.BEAM_ANCHOR:						
						return viewModelController_.viewObject.beam.value;
					case MarkerType.LOAD_OR_SUPPORT:
						return viewModelController_.viewObject.beam.value;
					case MarkerType.Magnitude1:
						// Magnitude1 labels belong only to load or support controllers; the cast
						// throws for any other controller.
						return ((controller.AbstractLoadOrSupportInteractionController)viewModelController_).magnitude;
					default:
						throw new InvalidOperationException ();
				}
			}
		}
		
		public Action onInvalidate {
			set {
				currentDisabledCallback = value;
			}
		}
		
		/// <summary>
		/// Turning the sign flip on throws, and turning it off stores nothing. The base flag
		/// therefore stays false, and the numpad never offers the flip here.
		/// </summary>
		public override bool enableFlipSignButton {
			set {
				if (value)
					throw new InvalidOperationException ();
			}
		}
		public override ixsavo.view.numpad.NumpadState readFromModel() {
			var value = beamLength;
			// The numpad opens on the user's unit for the value's quantity.
			var state = new ixsavo.view.numpad.NumpadState { units = beamView?.controller?.userUnits?.unitFor (value.units.measurementType.Value) ?? value.displayUnits ?? value.units };
			state.value = value;
			// A place on the beam is from its left end to its right (a distributed load's start, to its length short of it).
			if (markerType == MarkerType.LOAD_OR_SUPPORT) {
				state.MinValue = new jalrofen.numerics.value_with_units (0, value.units);
				// The beam's length, in the design's units.
				state.MaxValue = beamView?.view_width_as_feet;
				if (viewModelController_.Model is LoadModelEx distributed)
					state.MaxValue -= (distributed.position2 - distributed.position1) * (1 - 1e-12); // a rounding short: the start that puts its end at the beam's end is taken
			}
			return state;
		}
		public override void invalidate() {
			// Taken into a local so the same callback is both tested and called.
			Action cb = currentDisabledCallback;
			if (cb != null)
				cb ();
		}
		public override void writeToModel(double? _value, jalrofen.numerics.unit_info units) {
			var append = _value != null ? "=" + _value.Value.ToString() : "null";
			LoggingAndStats.shared.debugPrint($"BeamObjectLabelController.writeToModel() - Write {markerType}{append}");
			// A null value is logged and changes nothing.
			if (_value == null)
				return;
			
			double value = _value.Value;
			// Converted to SI units before it is written.
			value = beamer.unit.unitUtils.toSIUnits(value, units);
			switch (markerType) {
				case MarkerType.BEAM_ANCHOR:
					viewModelController_.writeToModel (value);
					break;
				case MarkerType.LOAD_OR_SUPPORT:
					var modelValue = viewModelController_.viewObject;
					modelValue.beam.value = new jalrofen.numerics.value_with_units(value, units, units);
					viewModelController_.writeToModel (value);
					break;
				case MarkerType.Magnitude1:
					((controller.AbstractLoadOrSupportInteractionController)viewModelController_).magnitude = new jalrofen.numerics.value_with_units(value, units, units);
					break;
			}
			
			// Redraws even when the marker type matched no case.
			invalidate ();
		}

		// A label on a load or support: where it hangs, the pen it is drawn with, and the load it belongs to.
		readonly Func<string, label_measure_context> measureContext;
		readonly BeamView beamView;

		public BeamObjectLabelController(Func<string, label_measure_context> measureContext, BeamView beamView) {
			this.measureContext = measureContext;
			this.beamView = beamView;
		}

		public controller.AbstractLoadOrSupportInteractionController loadInteractionController {
			set {
				viewModelController = value;
				MarkerType = MarkerType.LOAD_OR_SUPPORT;
				// Edits redraw the beam view of the load being edited.
				onInvalidate = value.beamView.invalidate;
				// The value the numpad wrote is the design's once the editing stops.
				onStoppedEditing = () => value.beamView.modelChanged?.Invoke();
			}
		}

		public readonly label_render_settings renderSettings = new label_render_settings();
		public Vector rightOffset = Vector.Zero;
		public Vector leftOffset = Vector.Zero;
		public RenderText.pivot alignPivot = RenderText.pivot.CENTER;
		// Whether the label may be dragged along the beam, and whether it grows while its load is dragged.
		public bool supportsDragReposition;
		public bool increasesFontSizeWhileDragged;
	}
}

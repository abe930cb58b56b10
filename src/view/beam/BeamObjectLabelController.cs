using System;
using jalrofen.drawing;
using jalrofen.vectors;
using ixsavo.view.render;

namespace ixsavo.view.beam {
	// A label on a load or support: where it hangs, the pen it is drawn with, and the load it belongs to.
	internal partial class BeamObjectLabelController {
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

	// The pen a label is drawn with.
	internal class label_render_settings {
		public Pen strokePen;
	}
}

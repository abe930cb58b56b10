/*
 * Handles the design screen's key presses: a plain C or c, with a load or support selected on the
 * beam, copies it through the beam interaction controller and then signals a model change.
 */
using System.Runtime.CompilerServices;
using jalrofen.desktop;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.view;
using FormsKit;
using macos_drawing;
using ixsavo.drawing.widgets;
using ixsavo.domain.control;
using static ixsavo.domain.control.key_operation;
using static ixsavo.domain.control.key_code.Constants;
using ixsavo.domain.conversion;
using ixsavo.domain.conversion.document_mode_conversions;

using static ixsavo.domain.control.action.multi_key_sequence_state;
using static ixsavo.domain.control.key_operation.key_operation_type;
using ixsavo.domain.control.action;
using ixsavo.view.resultsmodule;
using ixsavo.domain.host_integration.feedback_service;
using ixsavo.view.design.numpad;
using ixsavo.model.design;
using ixsavo.view.beam.controller;
using ixsavo.view.design.diagrams;
using ixsavo.view.resultsmodule.diagrams;

namespace ixsavo.view.design.controller {
    class KeyHandlerController {
        /// <summary>
        /// Write-only; it must be set before onKeyDown runs, which dereferences the stored
        /// controller.
        /// </summary>
        public BeamDesignViewController designViewController { [MethodImpl(MethodImplOptions.NoInlining)] set {
    	this.designViewController_=value;
    }}

        BeamDesignViewController designViewController_;

        /// <summary>The design screen's keys: C (copy) puts a copy of the beam's selected load or support on the beam, as the design's next revision.</summary>
        public bool onKeyDown(string characters, SpecialKey? key) {
            var beam = this.designViewController_.beamInteractionController;
            // A special key, null characters, other text or no selected load returns false,
            // leaving the key unhandled; ToLowerInvariant lets Shift+C count as well.
            if(key != null || characters?.ToLowerInvariant() != "c" || beam.selectionAsLoadController == null) return false;
            beam.copyLoad(beam.selectionAsLoadController.Model);
            // Raised only after the copy, and skipped when null; returning true marks the key as
            // handled.
            beam.modelChanged?.Invoke();
            return true;
        }
    }
}

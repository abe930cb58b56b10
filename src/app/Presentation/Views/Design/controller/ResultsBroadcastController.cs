using System.Runtime.CompilerServices;
using ixsavo.model;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.plots;
using ixsavo.view.design.bottomruler;
using ixsavo.view.design.controller;
using ixsavo.view.design.diagrams;

namespace ixsavo.view.design.controller {
	class ResultsBroadcastController {
		BeamDesignViewController controller_;
		public BeamDesignViewController controller { [MethodImpl(MethodImplOptions.NoInlining)] get => controller_; [MethodImpl(MethodImplOptions.NoInlining)] set {
    	this.controller_=value;
    }}

		public void onFullCalculationUpdate((IBeamSetupModel model, full_results full_results) r, ruler_results rr, (global::limitstate.load_combination situation_loads, full_results individual_load_results, IBeamSetupModel individual_load_model)[] loadSituations) {
		}
		/// <summary>The range selected on the rulers and the diagrams' label settings, as last sent to the results panel.</summary>
		public OtherProductPanel sentRange { get; private set; }
		/// <summary>Sends the selected range to the results panel at once (see BeamDesignViewController.propagateRangeToResultsPanel).</summary>
		public void sendRangeChangesImmediate(OtherProductPanel range) {
			this.sentRange = range;
			this.controller.model.propagatedPlantRight = range;
		}
		public void onHorizontalRulerUpdate(horizontal_pointer_results? r, internal_stress_horizontal_plots? h, max_internal_stress_vertical_plots? internal_stress_vertical_max) {
			AnalysisModel m = this.controller.model.design;
            this.controller.left.stressAndAreaHorizontalResultsPanelController.applyFirstPassResults(
				universal:		(loadSetSummaryFirstPass: m?.limits_model.summary, analysisModelFirstPass: m, pointer: r?.stress_results), 
				maybeHost: 		this.controller.top.stressAndAreaResultsController, 
				maybeAWC: 		this.controller.left.awc_details_controller, 
				equationsView:	   this.controller.left.equationsView
			);


		}
	}
}

using System.Linq;
using System.Runtime.CompilerServices;
using ixsavo.model;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.plots;
using ixsavo.model.solver;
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
			var design = r.model as BeamAnalysisFile;
			var update = new diagrams_update {
				beamLength = design?.beamLength ?? default,
				notation = this.controller.notation,
				userUnits = this.controller.userUnits,
				results = r.full_results,
				rulerResults = rr,
				equationSystemReplaced = true
			};
			if(r.full_results.analysis is beam_analysis_output a && a.resultantPlots.x != null) {
				var p = a.resultantPlots;
				update.xAxis = decimals(p.x);
				// The moment diagram is the bending one: its data the moment, its limits the moment the section takes
				// each way (the limit checks' moment ratio of a unit moment, inverted).
				update.bendingStressData = decimals(p.moment);
				var bendingPos = capacity(ixsavo.view.design.editor.diagram_limit_checks.momentRatio(design, 1));
				var bendingNeg = -capacity(ixsavo.view.design.editor.diagram_limit_checks.momentRatio(design, -1));
				update.beam.bending = new diagram_limits { limitNeg = new limit_value { v = bendingNeg }, limitPos = new limit_value { v = bendingPos } };
				update.bendingStressLimit = bendingPos;
				update.bendingExcessPos = excess(update.xAxis, update.bendingStressData, bendingPos, 1);
				update.bendingExcessNeg = excess(update.xAxis, update.bendingStressData, bendingNeg, -1);
				// The shear diagram: the shear against the shear the section takes (either way).
				update.shearData = decimals(p.shear);
				var shear = capacity(ixsavo.view.design.editor.diagram_limit_checks.shearRatio(design, 1));
				update.beam.shear = new diagram_limits { limitNeg = new limit_value { v = shear }, limitPos = new limit_value { v = shear } };
				update.shearStressLimit = shear;
				update.shearExcessPos = excess(update.xAxis, update.shearData, shear, 1);
				update.shearExcessNeg = excess(update.xAxis, update.shearData, -shear, -1);
				// The deflection against L / denominator (the limit on the side the beam deflects to).
				update.deflectionYData = decimals(p.deflection);
				var allowed = capacity(ixsavo.view.design.editor.diagram_limit_checks.deflectionRatio(design, 1, design?.limits?.deflectionLimitDenominator));
				update.beam.deflection = new deflection_limits { limitYNeg = new limit_value { v = -allowed }, limitYPos = new limit_value { v = allowed } };
				var downwards = update.deflectionYData.Length > 0 && update.deflectionYData.Min() < -update.deflectionYData.Max();
				update.deflectionYUnusedCapacity = downwards ? -allowed : allowed;
				update.deflectionYExcess = excess(update.xAxis, update.deflectionYData, downwards ? -allowed : allowed, downwards ? -1 : 1);
			}
			this.controller.shearDiagram?.receivePropsUpdate(update);
			this.controller.momentDiagram?.receivePropsUpdate(update);
			this.controller.maxMomentDiagram?.receivePropsUpdate(update);
			this.controller.deflectionDiagram?.receivePropsUpdate(update);
			this.controller.sectionStresses?.receivePropsUpdate((update, rr.horizontal));
		}

		static decimal[] decimals(jalrofen.numerics.NumericVector v) => v == null ? new decimal[0] : v.ToDoubleArray().Select(d => (decimal)d).ToArray();

		/// <summary>What a unit of the diagram's value uses of its limit, inverted: the limit (null: nothing to check against).</summary>
		static decimal? capacity(double? ratioOfUnit) => ratioOfUnit > 0 ? (decimal)(1 / ratioOfUnit.Value) : (decimal?)null;

		/// <summary>How far the values go beyond the limit (on its side: sign 1 above, -1 below), 0 where they stay within; empty without a limit.</summary>
		static ixsavo.view.design.diagrams.PlotData excess(decimal[] x, decimal[] y, decimal? limit, int sign) =>
			limit is decimal l
				? new ixsavo.view.design.diagrams.PlotData(false, true, x, y.Select(v => sign * (v - l) > 0 ? v - l : 0m).ToArray())
				: new ixsavo.view.design.diagrams.PlotData();
		/// <summary>The range selected on the rulers and the diagrams' label settings, as last sent to the results panel.</summary>
		public OtherProductPanel sentRange { get; private set; }
		/// <summary>Sends the selected range to the results panel at once (see BeamDesignViewController.propagateRangeToResultsPanel).</summary>
		public void sendRangeChangesImmediate(OtherProductPanel range) {
			this.sentRange = range;
			this.controller.model.propagatedPlantRight = range;
		}
		public void onHorizontalRulerUpdate(horizontal_pointer_results? r, internal_stress_horizontal_plots? h, max_internal_stress_vertical_plots? internal_stress_vertical_max) {
			BeamAnalysisFile m = this.controller.model.design as BeamAnalysisFile;
            this.controller.left.stressAndAreaHorizontalResultsPanelController.applyFirstPassResults(
				universal:		(loadSetSummaryFirstPass: m?.limits, analysisModelFirstPass: m, pointer: r), 
				maybeHost: 		this.controller.top.stressAndAreaResultsController, 
				maybeAWC: 		this.controller.left.awc_details_controller, 
				equationsView:	   this.controller.left.equationsView
			);


		}
	}
}

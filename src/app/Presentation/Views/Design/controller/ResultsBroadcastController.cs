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
using ixsavo.limitchecks;

namespace ixsavo.view.design.controller {
	class ResultsBroadcastController {
		BeamDesignViewController controller_;
		public BeamDesignViewController controller { [MethodImpl(MethodImplOptions.NoInlining)] get => controller_; [MethodImpl(MethodImplOptions.NoInlining)] set {
    	this.controller_=value;
    }}

		/// <summary>
		/// Hands one calculation to every diagram, the section stresses panel and the beam, then
		/// invalidates the scroll view.
		/// </summary>
		public void onFullCalculationUpdate((IBeamSetupModel model, full_results full_results) r, ruler_results rr, (global::limitstate.load_combination situation_loads, full_results individual_load_results, IBeamSetupModel individual_load_model)[] loadSituations) {
			var design = r.model as BeamAnalysisFile;
			var update = new diagrams_update {
				beamLength = design?.beamLength ?? default,
				notation = this.controller.notation,
				userUnits = this.controller.userUnits,
				flipMoment = this.controller.flipMoment,
				results = r.full_results,
				rulerResults = rr,
				design = design
			};
			// The ruler spans this calculation's beam length before the diagrams take the results.
			this.controller.layoutRuler(update.beamLength);
			// Every diagram starts from the base update; without resultant plots they all get it
			// with no data.
			diagrams_update moment = update, top = update, bottom = update, shear = update, shearStress = update;
			if(r.full_results.analysis is beam_analysis_output a && a.resultantPlots.x != null) {
				var p = a.resultantPlots;
				// bending and shearOf start from update.copy() once the x axis and slope are set
				// on update. The deflection fields are set on update later, so only the slope and
				// deflection diagrams, which take update itself, carry them.
				update.xAxis = decimals(p.x);
				update.slopeData = decimals(p.slope);
				// The moment diagram is the bending one: its data the moment, its limits the moment the section takes
				// each way (the limit checks' moment ratio of a unit moment, inverted); with the moment sign flipped, drawn flipped.
				var flip = update.flipMoment ? -1 : 1;
				// With flipped moments, flip -1 multiplies each moment by -1 and asks for the
				// ratio of the other sign on each side.
				moment = bending(update, decimals(p.moment, flip), capacity(ixsavo.view.design.editor.diagram_limit_checks.momentRatio(design, flip)),
					-capacity(ixsavo.view.design.editor.diagram_limit_checks.momentRatio(design, -flip)));
				// The bending stresses at the section's top and bottom fibres, M/S (tension positive: the top in compression
				// under a sagging moment), against the bending strength each way; none without the section modulus.
				var S = ixsavo.view.design.editor.diagram_limit_checks.sectionModulus(design);
				decimal? tension = capacity(ixsavo.view.design.editor.diagram_limit_checks.bendingStressRatio(design, 1)),
					compression = -capacity(ixsavo.view.design.editor.diagram_limit_checks.bendingStressRatio(design, -1));
				// The top takes -M/S and the bottom M/S: M 10 and S 2 give -5 at the top and 5 at
				// the bottom. Without a positive S both get no data.
				top = bending(update, S > 0 ? decimals(p.moment, -1 / S.Value) : new decimal[0], tension, compression);
				bottom = bending(update, S > 0 ? decimals(p.moment, 1 / S.Value) : new decimal[0], tension, compression);
				// The shear diagram: the shear against the shear the section takes (either way); the shear stress diagram:
				// the average shear stress V/A the shear check takes, against the shear strength.
				double? A = design?.crossSection?.area.value;
				var shearCapacity = capacity(ixsavo.view.design.editor.diagram_limit_checks.shearRatio(design, 1));
				shear = shearOf(update, decimals(p.shear), shearCapacity);
				// The shear stress limit is the shear capacity over the area: 100 over A 4 gives
				// 25. A null area or capacity gives no limit.
				shearStress = shearOf(update, A > 0 ? decimals(p.shear, 1 / A.Value) : new decimal[0], shearCapacity / (decimal?)A);
				// The deflection against L / denominator (the limit on the side the beam deflects to).
				update.deflectionYData = decimals(p.deflection);
				var allowed = capacity(ixsavo.view.design.editor.diagram_limit_checks.deflectionRatio(design, 1, design?.limits?.deflectionLimitDenominator));
				// Without a deflection ratio, allowed is null and both limits are null.
				update.beam.deflection = new deflection_limits { limitYNeg = new limit_value { v = -allowed }, limitYPos = new limit_value { v = allowed } };
				// Downwards when the lowest value reaches further than the highest. Min -12 and
				// max 5 take the limit -allowed.
				var downwards = update.deflectionYData.Length > 0 && update.deflectionYData.Min() < -update.deflectionYData.Max();
				update.deflectionYUnusedCapacity = downwards ? -allowed : allowed;
				update.deflectionYExcess = excess(update.xAxis, update.deflectionYData, downwards ? -allowed : allowed, downwards ? -1 : 1);
			}
			this.controller.shearDiagram?.receivePropsUpdate(shear);
			this.controller.momentDiagram?.receivePropsUpdate(moment);
			this.controller.maxMomentDiagram?.receivePropsUpdate(moment);
			this.controller.slopeDiagram?.receivePropsUpdate(update);
			this.controller.deflectionDiagram?.receivePropsUpdate(update);
			this.controller.shearStressDiagram?.receivePropsUpdate(shearStress);
			this.controller.topBendingStressDiagram?.receivePropsUpdate(top);
			this.controller.bottomBendingStressDiagram?.receivePropsUpdate(bottom);
			// The section stresses panel gets the update with the ruler reading, then the
			// equations with the coordinate mode.
			this.controller.sectionStresses?.receivePropsUpdate((update, rr.horizontal));
			this.controller.sectionStresses?.receivePropsUpdate((r.full_results.analysis?.flattenedEquations, this.controller.usingAbsoluteCoords));
			// The ruler reading follows the data, so the diagrams check it against these results.
			this.onRulerReading(rr.horizontal);
			this.sendSectionStresses(update);
			this.controller.beamInteractionController.transferCalculationResultsToDataModelAndView(r.full_results.input, r.full_results.reactions, r.full_results.analysis, null, null);
			this.controller.invalidateScrollViewAndMessageViewCallback();
		}

		/// <summary>The update for a diagram drawn under the bending members: its data, limits each way and the parts beyond them.</summary>
		static diagrams_update bending(diagrams_update update, decimal[] data, decimal? limitPos, decimal? limitNeg) {
			var b = update.copy();
			b.bendingStressData = data;
			b.beam.bending = new diagram_limits { limitNeg = new limit_value { v = limitNeg }, limitPos = new limit_value { v = limitPos } };
			b.bendingStressLimit = limitPos;
			b.bendingExcessPos = excess(b.xAxis, data, limitPos, 1);
			b.bendingExcessNeg = excess(b.xAxis, data, limitNeg, -1);
			return b;
		}

		/// <summary>The update for a diagram drawn under the shear members: its data against the limit either way.</summary>
		static diagrams_update shearOf(diagrams_update update, decimal[] data, decimal? limit) {
			var s = update.copy();
			s.shearData = data;
			s.beam.shear = new diagram_limits { limitNeg = new limit_value { v = limit }, limitPos = new limit_value { v = limit } };
			s.shearStressLimit = limit;
			s.shearExcessPos = excess(s.xAxis, data, limit, 1);
			s.shearExcessNeg = excess(s.xAxis, data, -limit, -1);
			return s;
		}

		/// <summary>The horizontal ruler's reading (null: none) to the diagrams (their reading and check there) and the results panel's pages.</summary>
		void onRulerReading(horizontal_pointer_results? r) {
			foreach(var d in new ixsavo.view.design.editor.DiagramView[] { this.controller.shearDiagram, this.controller.momentDiagram, this.controller.slopeDiagram, this.controller.deflectionDiagram,
				this.controller.shearStressDiagram, this.controller.topBendingStressDiagram, this.controller.bottomBendingStressDiagram })
				d?.receivePropsUpdate(r);
			this.controller.sectionStresses?.receivePropsUpdate(r);
		}

		/// <summary>
		/// Null gives an empty array. A NaN, infinite or out-of-range double throws
		/// OverflowException on the cast to decimal.
		/// </summary>
		static decimal[] decimals(jalrofen.numerics.NumericVector v, double factor = 1) => v == null ? new decimal[0] : v.ToDoubleArray().Select(d => (decimal)(d * factor)).ToArray();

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
			// Also kept on the model, where _propagateRangeToResultsPanel picks it up to change
			// next.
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
			this.onRulerReading(r);
			// The stress pages read the last calculation again at the new ruler, given only the
			// horizontal reading.
			this.resendStressPagesAtRuler(new ruler_results { horizontal = r });


		}

		/// <summary>The last calculation's update (the stress pages read it again where the ruler moves to).</summary>
		diagrams_update lastUpdate;

		/// <summary>The section's stresses of a calculation, its stress envelopes, strengths and checks, to the shape card.</summary>
		void sendSectionStresses(diagrams_update update) {
			this.lastUpdate = update;
			var v = update.max_int_stress_vec;
			var design = update.design;
			var S = ixsavo.view.design.editor.diagram_limit_checks.sectionModulus(design);
			double? A = design?.crossSection?.area.value;
			// Checks are made only with a results_summary and a positive section modulus and area;
			// the modulus is passed for both fibres.
			var checks = update.results.summary is ixsavo.model.solver.results_summary s && S > 0 && A > 0
				? (deflection_checks.check(s, design.limits), stress_checks.check(s, design.material, S.Value, S.Value, A.Value))
				: ((deflection_checks, stress_checks)?)null;
			this.controller.onSectionStressesChanged?.Invoke((v.max_internal_stress_vertical_plots, v.limit_plot_vectors, checks));
		}

		/// <summary>The stress pages show the section's stresses where the ruler now stands.</summary>
		void resendStressPagesAtRuler(ruler_results rr) {
			var panel = this.controller.sectionStresses;
			// Nothing happens before the first calculation or without the panel.
			if(this.lastUpdate == null || panel == null) return;
			var update = this.lastUpdate.atRuler(rr);
			panel.shearStressPage?.receiveProps(update);
			panel.topBendingStressPage?.receiveProps(update);
			panel.bottomBendingStressPage?.receiveProps(update);
		}
	}
}

using ixsavo.limitchecks;
using ixsavo.model.calculation;
using ixsavo.model.plots;

namespace ixsavo.view.design.controller {
	partial class ResultsBroadcastController {
		/// <summary>The last calculation's update (the stress pages read it again where the ruler moves to).</summary>
		diagrams_update lastUpdate;

		/// <summary>The section's stresses of a calculation, its stress envelopes, strengths and checks, to the shape card.</summary>
		void sendSectionStresses(diagrams_update update) {
			this.lastUpdate = update;
			var v = update.max_int_stress_vec;
			var design = update.design;
			var S = ixsavo.view.design.editor.diagram_limit_checks.sectionModulus(design);
			double? A = design?.crossSection?.area.value;
			var checks = update.results.summary is ixsavo.model.solver.results_summary s && S > 0 && A > 0
				? (deflection_checks.check(s, design.limits), stress_checks.check(s, design.material, S.Value, S.Value, A.Value))
				: ((deflection_checks, stress_checks)?)null;
			this.controller.onSectionStressesChanged?.Invoke((v.max_internal_stress_vertical_plots, v.limit_plot_vectors, checks));
		}

		/// <summary>The stress pages show the section's stresses where the ruler now stands.</summary>
		void resendStressPagesAtRuler(ruler_results rr) {
			var panel = this.controller.sectionStresses;
			if(this.lastUpdate == null || panel == null) return;
			var update = this.lastUpdate.atRuler(rr);
			panel.shearStressPage?.receiveProps(update);
			panel.topBendingStressPage?.receiveProps(update);
			panel.bottomBendingStressPage?.receiveProps(update);
		}
	}
}

using System;
using ixsavo.limitchecks;
using ixsavo.model.plots;

namespace ixsavo.view.design.controller {
	partial class BeamDesignViewController {
		/// <summary>After each calculation: the section's stress envelopes, the strengths and the checks (the shape card shows them).</summary>
		/// <summary>Where the position ruler lies: over the diagram cards, in the coordinates of the view laid over them (null: over the moment card).</summary>
		public jalrofen.drawing.rectangle? diagramsRulerFrame;

		public Action<(max_internal_stress_vertical_plots?, limit_plot_vectors?, (deflection_checks, stress_checks)?)?> onSectionStressesChanged;
	}
}

/*
 * Holds what the beam view draws from one frame to the next: the latest results summary and
 * bending curve, the rasterized cross-section, constraint results, and flags for beam weight,
 * highlighting and open/closed mode. BeamView creates it lazily or replaces it, the deflection
 * setter fills the curve and summary, and DisplacementMarkerView reads them during layout and
 * drawing.
 */
using jalrofen.vectors;
using jalrofen.app;
using jalrofen.extensions;
using beamer.geometry_math;
using beamer.geometry_type;
using beamer.view_model.beam;
using jalrofen.numerics.number_formatting;
using beamer.model.serialization;
using beamer.model.render;
using jalrofen.error.ex;
using jalrofen.drawing;
using jalrofen.extensions.system.drawing;
using jalrofen.numerics.ex.display;
using ixsavo.model.solver.constraint_result;
using ixsavo.model.solver;
using jalrofen.drawing.ex;
using static Belvotor.Thread.ThreadExtensions;
using beamer.model.crosssection.ex;
using beam_flipping = ixsavo.view.design.m_mode_enums.BeamFlipping;
using static ixsavo.view.Belvotor.PluginRoot;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace ixsavo.view.beam {
	internal class BeamViewState {
		results_summary? resultsSummary_=null;
		Vector maybeBendingCurve_;
		/// <summary>
		/// Set true only by BeamView.draw in read-only mode. drawBeam also needs a results summary
		/// and constraint results before it draws the weight.
		/// </summary>
		bool renderBeamWeight_ = false;
		Dictionary<string, constraint_results> maybeConstraintResults_;

		public results_summary? resultsSummary {
			get {return resultsSummary_;}
			set {resultsSummary_=value;}
		}
		public Vector maybeBendingCurve {
			get {return maybeBendingCurve_;}
			set {maybeBendingCurve_=value;}
		}

		/// <summary>
		/// Null until set; drawBeam hands it unchanged to the beam drawer.
		/// </summary>
		public (rasterized_path[], (point, point)[]) ? maybeRasterizedCrossSection {
			get {return maybeRasterizedCrossSection_;}
			set {maybeRasterizedCrossSection_=value;}
		}
		(rasterized_path[], (point,point)[])? maybeRasterizedCrossSection_ =null;
		public bool renderBeamWeight {
			get {return renderBeamWeight_;}
			set {renderBeamWeight_=value;}
		}
		public Dictionary<string, constraint_results> maybeConstraintResults {
			get {return maybeConstraintResults_;}
			set {maybeConstraintResults_=value;}
		}
		// Whether the deflection lines are drawn strong (the deflection is what the user is looking at).
		public bool highlightReq;
		/// <summary>
		/// drawContent stops before the front layer when this is CLOSED, and drawBeam uses the
		/// beam-weight style only while it is NOT_CLOSED.
		/// </summary>
		public OpenCloseMode mode = OpenCloseMode.NOT_CLOSED;
		// The deflection lines are shown once there are results.
		public bool showsCenterline() => resultsSummary != null;
	}
}

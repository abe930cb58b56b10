/*
 * Draws one side's deflection marker on the beam view. It puts horizontal lines at the screen
 * heights of the smallest and largest deflections, each with a short slanted tick, and a label
 * giving the largest deflection and where it occurs. layout must run first: it computes the
 * heights, the span and whether each deflection lies at this side's end from the view state's
 * results and curve. The draw methods only read those fields. BeamView makes one marker per side
 * and sets isRight on each.
 */
using jalrofen.drawing;
using beamer.model.render;
using jalrofen.extensions.system.drawing;
using ixsavo.view.design.geometry;
using jalrofen.app;
using jalrofen.app.mode.view;
using jalrofen.numerics.text.units;
using jalrofen.numerics.units;
using System;
using jalrofen.vectors;
using ixsavo.model.solver;
using ixsavo.model.solver.constraint_result;
using jalrofen.numerics.number_formatting;
using static beamer.app.delegates.ValueChangedDelegate;
using jalrofen.extensions;
using jalrofen.numerics.types.number_format;
using jalrofen.error.ex;
using jalrofen.view;
using static Belvotor.Thread.ThreadExtensions;
using jalrofen.numerics.unit;
using static jalrofen.numerics.unit_formatting.currency_format.round_none;

namespace ixsavo.view.beam {
	internal class DisplacementMarkerView {
		public BeamView beamView;
		public bool isRight;
		
		bool isReadOnly {
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {return beamView.appMode == AppMode.READ_ONLY;}
		}
		
		double minDeflectionScreenY;
		double maxDeflectionScreenY;
		double endpointDisplacementValue;
		/// <summary>
		/// True when the deflection lies within half a pixel of this side's end value. Such lines
		/// are drawn black, or strong when highlighted, instead of light.
		/// </summary>
		bool maxDeflectionMatchesEndpoint;
		bool minDeflectionMatchesEndpoint;
		double triangleLeg;
		
		/// <summary>
		/// Span of the lines: from the beam's left end to the largest deflection, or from there to
		/// the right end.
		/// </summary>
		double x1, x2;

		jalrofen.drawing.color strongColor {
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {return beam_view_stylesheet.deflectionLineStrongColor;}
		}
		
		jalrofen.drawing.color lightColor {
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {return beam_view_stylesheet.deflectionLineLightColor;}
		}
		// Drawn when there are results to mark.
		public bool enabled => beamView.state?.showsCenterline () == true;

		// Marks the largest and smallest deflections at their heights on the bending curve (drawn at its scale), from the
		// beam's end on the marker's side to where the largest deflection is.
		public void layout() {
			renderResults = beamView.state?.resultsSummary;
			var curve = beamView.state?.maybeBendingCurve?.asArray ();
			// Without results or a non-empty curve, the previous positions are kept.
			if (renderResults == null || curve == null || curve.Length == 0)
				return;
			var results = renderResults.Value;
			var largest = System.Linq.Enumerable.Max (curve, v => Math.Abs (v));
			// The curve's largest absolute value maps to twice the beam height. With a maximum of
			// 0.01 the scale is 3000, so a deflection of -0.005 lands 15 px below the beam centre.
			// A flat curve gives a scale of 0, which puts every line at the centre.
			var scale = largest > 0 ? 2 * BeamView.BeamHeight / largest : 0;
			minDeflectionScreenY = beamView.screenBeamCenter - results.minDeflection.value * scale;
			maxDeflectionScreenY = beamView.screenBeamCenter - results.maxDeflection.value * scale;
			endpointDisplacementValue = isRight ? curve[curve.Length - 1] : curve[0];
			// At this scale, a difference of under half a pixel counts as a match with the end
			// value.
			minDeflectionMatchesEndpoint = Math.Abs ((results.minDeflection.value - endpointDisplacementValue) * scale) < 0.5;
			maxDeflectionMatchesEndpoint = Math.Abs ((results.maxDeflection.value - endpointDisplacementValue) * scale) < 0.5;
			triangleLeg = BeamView.BeamHeight / 2;
			// Screen x of the largest deflection: its position times pixels per model length,
			// measured from the left end.
			var at = beamView.trimmedLoadLocationLeft.x + results.maxAbsDeflection.x * beamView.screenPerModelLength;
			x1 = isRight ? at : beamView.beamA.x;
			x2 = isRight ? beamView.beamB.x : at;
		}
		
		System.Nullable<ixsavo.model.solver.results_summary> renderResults = null;
		
		public void drawHorizontalLines(jalrofen.drawing.IGraphics g) {
			
			var displayLoadIndex = (int)Columns.BEAM_DEFLECTION;
			
			// Returns early when there are no results.
			var isEnabled = beamView.state.showsCenterline ();
			if (!isEnabled)
				return;
			
			var lightStrongColor = colors.White.withAlpha(0.5f);

			if (displayLoadIndex == (int)Columns.BEAM_DEFLECTION) {
				var minPY = minDeflectionScreenY;
				var maxPY = maxDeflectionScreenY;

				if (!minDeflectionMatchesEndpoint) {
					// The tick starts at the line's end nearest the largest deflection and rises
					// outward at 60 degrees. cos 60° is 0.5, so with BeamHeight 15 the leg is 7.5
					// and the tick ends 3.75 px across and 7.5 px up.
					g.line(new PLine (x1, minPY, 0, x2, minPY, 0), (beamView.state.highlightReq == true ? lightStrongColor : lightColor));
					g.line(new PLine (isRight ? x1 : x2, minPY, 0, isRight ? x1+(triangleLeg * Math.Cos(Math.PI/3.0f)) : x2-(triangleLeg * Math.Cos(Math.PI/3.0f)), minPY - triangleLeg, 0), (beamView.state.highlightReq == true ? lightStrongColor : lightColor));
				} else {
					// At the endpoint the line uses the strong colour when highlighted and black
					// otherwise.
					g.line(new PLine (x1, minPY, 0, x2, minPY, 0), (beamView.state.highlightReq == true ? strongColor : color.blackColor));
					g.line(new PLine (isRight ? x1 : x2, minPY, 0, isRight ? x1+(triangleLeg * Math.Cos(Math.PI/3.0f)) : x2-(triangleLeg * Math.Cos(Math.PI/3.0f)), minPY - triangleLeg, 0),  (beamView.state.highlightReq == true ? strongColor : color.blackColor));
				};
				// The largest deflection's tick points down, while the smallest's points up.
				if (!maxDeflectionMatchesEndpoint) {
					g.line(new PLine (x1, maxPY, 0, x2, maxPY, 0), (beamView.state.highlightReq == true ? lightStrongColor : lightColor));
					g.line(new PLine (isRight ? x1 : x2, maxPY, 0, isRight ? x1+(triangleLeg * Math.Cos(Math.PI/3.0f)) : x2-(triangleLeg * Math.Cos(Math.PI/3.0f)), maxPY + triangleLeg, 0), (beamView.state.highlightReq == true ? lightStrongColor : lightColor));
				} else {
					g.line(new PLine (x1, maxPY, 0, x2, maxPY, 0), (beamView.state.highlightReq == true ? strongColor : color.blackColor));
					g.line(new PLine (isRight ? x1 : x2, maxPY, 0, isRight ? x1+(triangleLeg * Math.Cos(Math.PI/3.0f)) : x2-(triangleLeg * Math.Cos(Math.PI/3.0f)), maxPY + triangleLeg, 0), (beamView.state.highlightReq == true ? strongColor : color.blackColor));
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void drawLabels(jalrofen.drawing.IGraphics g) {
			if (renderResults == null)
				return;
			// The largest deflection, and where it is, in the user's units and notation, over its line's end there.
			var largest = renderResults.Value.maxAbsDeflection;
			var units = beamView.controller?.userUnits ?? jalrofen.config.LightweightUserUnitsFacade._default;
			var notation = default(user_context).numberDisplayNotation;
			var text = units.format (largest.value, jalrofen.numerics.MeasurementType.Length, notation, false) + " @ " + units.format (largest.x, jalrofen.numerics.MeasurementType.Length, notation, false);
			// The label sits on the line that holds the value: the minimum line when the largest
			// absolute deflection equals the minimum.
			var y = largest.value == renderResults.Value.minDeflection.value ? minDeflectionScreenY : maxDeflectionScreenY;
			var font = new Font (Platform.Current?.IG?.FontFamily, beamer.common.render.RenderConstants.DefaultFontHeightAtScreenScale1);
			// Placed a tick leg past the line's inner end, and the font height plus 2 px above the
			// line.
			g.DrawString (text, font, new SolidBrush (beamView.state.highlightReq == true ? strongColor : color.blackColor), (isRight ? x1 : x2) + triangleLeg, y - font.Size - 2);
		}

		public DisplacementMarkerView() {
		}
	}
}

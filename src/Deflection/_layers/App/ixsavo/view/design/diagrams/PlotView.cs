using System.Collections.Generic;
using System.Runtime.CompilerServices;

using jalrofen.app;
using jalrofen.vectors;
using jalrofen.drawing;
using jalrofen.numerics;

using beamer.common.math;
using beamer.common.render;

using jalrofen.utils;

using ixsavo.model.analytical_models;
using ixsavo.model.analytical_models.cross_section;
using ixsavo.model.analytical_models.section_properties;
using ixsavo.model.calculation;
using ixsavo.model.design.loads;
using ixsavo.model.plots;
using ixsavo.model.calculation.bnf;
using ixsavo.model;
using ixsavo.view.eurocodes;

namespace ixsavo.view.design.diagrams
{
	class PlotViewRenderState
	{
		public double viewXScale, viewYScale;

		public PlotLabelViewModel[] plotLabels, rulerLabels, otherSpecialLabels;
		public Vector vpathX, vpathY, arrowGridX, arrowGridY; public Bector arrowGridSign;
		public Vector xaxisPointsX, xaxisPointsY;

		public jalrofen.config.LightweightUserUnitsFacade userUnits;
		public number_display_formatting notation;

		public bool invertedAxis;
		public double? abs;

		public (plot_model, plot_view_model)? plot {[MethodImpl(MethodImplOptions.NoInlining)] set {  } }
	}

	class PlotView
	{
		PlotViewRenderState renderState;
		Vector TopLeft, Size;

		public ((NumericValue, NumericValue)[], (NumericValue, NumericValue)[])? specialMarkers { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

		public PlotViewRenderState state { get { return renderState; } [MethodImpl(MethodImplOptions.NoInlining)] private set { } }

		color fill, tickLine;
		Pen axis, line;
		double spacing=5.0;
		string captionText, subcaptionText;

		bool zeroesEnabled=true, labelsEnabled=true;

		PlotSettings plotSettings = new PlotSettings();
		label_settings labelSet;

		public color fillColor { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public color tickLineColor { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public Pen axisPen { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public Pen linePen { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public double diagramSpacing { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string caption { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string subcaption { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public bool enableZeroes { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public bool enableLabels { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public PlotSettings settings { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public label_settings labelSettings { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

		label_settings rulerLabelSettings { [method:MethodImpl (MethodImplOptions.NoInlining)] get; }
		label_settings loadLabelSettings { [method:MethodImpl(MethodImplOptions.NoInlining)] get; }


		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setModel (
			plot_model? model,
			jalrofen.config.LightweightUserUnitsFacade userUnits,
			jalrofen.app.number_display_formatting notation,
			(double,double)? rangeY=null, bool inverted=false, 
			double? absArrow=null,
			double? abs=null)
		{
		
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void maybeSetRulerValue ((NumericValue, NumericValue)? ruler)
		{
		
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void maybeSetSpecialValues ((NumericValue, NumericValue)[] others)
		{
			
		}
		        
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void drawFill (PlotViewRenderState _state, IGraphics g) { }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void drawTexture(PlotViewRenderState _state, IGraphics g) { }
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void drawLabels(PlotViewRenderState _state, IG graphicsFactory, IGraphics g, HashSet<string> labeledZeros, bool drawRightSideCaption)
		{
			
		}
		
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		static void layoutPaths (PlotViewRenderState state, Vector _topLeft, Vector Size, bool bendingStressArrows)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void renderCaptions (IGraphics g, string text, bool drawRightSideCaption, double yCenterline, double xCenterline, double xCenterline2, string subcaption=null, string textRight=null)
		{
			
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void renderFill (PlotViewRenderState _state, IGraphics g)
		{
			
		}
		

		#region draw overlays, etc.

		[MethodImpl(MethodImplOptions.NoInlining)]
		void drawLabelViews(IGraphics g, PlotLabelViewModel[] labels, HashSet<string> labeledZeros)
		{
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void drawSpecialLabelViews (IGraphics g, PlotLabelViewModel[] labels, HashSet<string> labeledZeros)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void drawLabelVerticalLineOverlays (PlotViewRenderState state, IGraphics g, PlotLabelViewModel[] labels, bool drawBackgroundLine)
		{

	
		}

		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		void drawBendingStressArrows (IGraphics g, PlotViewRenderState _state)
		{
	    }
	}
}

using System;
using jalrofen.app;
using jalrofen.config;
using ixsavo.model.calculation;
using ixsavo.model.design.loads;

namespace ixsavo.view.design.bottomruler
{
	/// <summary>Which distances between the loads the ruler of loads writes.</summary>
	enum MeasurementAmounts { hideAll }

	/// <summary>The ruler of loads under a result page's diagrams.</summary>
	class PlotRulerView
	{
		/// <summary>What it shows (the loads and supports, the grid, in the user's units and notation) and whom it tells of a hit.</summary>
		public class Model
		{
			public IThingOnABeam[] loadPositions;
			public number_display_formatting notation;
			public LightweightUserUnitsFacade userUnits, lightweightUserUnits;
			public MeasurementAmounts measurementAmounts;
			public Action<IThingOnABeam> onNonEmptyHitTargetSelected;
			public Action onEmptyRegionSelected;
			public Func<double[]> getMajorGridLines, getMinorGridLines;
			public Func<double, double, bool> isMajorGridWideEnoughToDisplayLabels;
		}
	}

	/// <summary>The graduated ruler of a result page's diagrams.</summary>
	class DiagramsRulerView
	{
		/// <summary>The results it measures, its graduation and whether it is drawn.</summary>
		public class Model
		{
			public full_results diagramsModel;
			public int minorRuleTicCount, majorRuleTicCount;
			public bool render;
		}
	}
}

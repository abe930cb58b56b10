using System;
using jalrofen.app;
using jalrofen.config;
using ixsavo.model.design.loads;

namespace ixsavo.view.design.bottomruler
{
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
}

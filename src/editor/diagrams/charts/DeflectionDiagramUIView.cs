using System;

namespace ixsavo.view.design.editor.diagrams.components
{
	/// <summary>The deflection diagram's plot: it says when the overlay (the second direction's deflection) comes or goes.</summary>
	class DeflectionDiagramUIView : ixsavo.view.design.diagrams.PlotView
	{
		bool _hasResultsForOverlay;

		public event Action<bool> onHasResultsForOverlayChanged;

		public bool hasResultsForOverlay
		{
			get { return _hasResultsForOverlay; }
			set
			{
				if (_hasResultsForOverlay == value) return;
				_hasResultsForOverlay = value;
				onHasResultsForOverlayChanged?.Invoke(value);
			}
		}
	}
}

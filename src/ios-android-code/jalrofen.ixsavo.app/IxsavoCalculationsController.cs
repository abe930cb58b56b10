using System;
using ixsavo.model.calculation;

namespace jalrofen.ixsavo.controller
{
	/// <summary>Holds one calculation of the design and hands it to the listener given, if any.</summary>
	class IxsavoCalculationsController
	{
		public SHBeamCalculationResult results { get; }

		public IxsavoCalculationsController(SHBeamCalculationResult results, Action<SHBeamCalculationResult> onResults)
		{
			this.results = results;
			onResults?.Invoke(results);
		}
	}
}

using System;

namespace ixsavo.view.design.bottomruler
{
	/// <summary>Which distances between the loads the ruler of loads writes.</summary>
	enum MeasurementAmounts { hideAll }
}

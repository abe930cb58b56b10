/*
 * Sign and digits of a typed number; decimalPart is null until a separator is typed.
 */
using System.Collections.Generic;


namespace ixsavo.view.numpad
{
	internal class NumberModel
	{
		public bool isPositive = true;
		public List<Digit> wholePart = new List<Digit>();
		public List<Digit> decimalPart;
	}
}

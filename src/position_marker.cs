using System;
using jalrofen.numerics;
using ixsavo.model.design.loads;
using ixsavo.view.beam.controller;

namespace ixsavo.view.beam.loads
{
	// A load's position as its label edits it: a value along a beam of the set length.
	internal class position_marker
	{
		public value_with_units length;
		public value_with_units value_0;

		// Sets the length the position runs along, from the beam's left end.
		public position_marker setLinearAscii(value_with_units length)
		{
			this.length = length;
			return this;
		}
	}
}

/*
 * One string in a record: two records with equal strings compare equal.
 */
using System;
using System.Linq;
using jalrofen.app;

namespace ixsavo.model.calculation.diagrams.new_diagram
{
	internal record stress_variable(string user_value);
}

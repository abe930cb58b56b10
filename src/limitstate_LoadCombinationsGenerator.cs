/*
 * Holds an ActionCombinationFactorsTable set through a write-only property; it stays null until
 * assigned, since nothing here sets it.
 */
using limitstate.eurocode;
using limitstate.i_should_be_in_common;
using limitstate.processing;
using limitstate.resistance_execution;
using System.Runtime.CompilerServices;

namespace limitstate {
	public class LoadCombinationsGenerator {

		ActionCombinationFactorsTable _combinationFactors;

		public ActionCombinationFactorsTable combinationFactors { [MethodImpl(MethodImplOptions.NoInlining)] set { _combinationFactors = value; } }
	}
}

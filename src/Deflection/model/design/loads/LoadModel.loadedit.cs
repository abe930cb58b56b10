using beamer.localization;

namespace ixsavo.model.design.loads
{
	// The designations the load editor (LoadEditView) shows a point load's inputs by: its direction, and whether it
	// stands at the first or the second position. A first-position designation is the kind's name.
	internal partial class LoadModel
	{
		public const string MOMENT_CLOCKWISE_1_DESIGNATION = Strings.BEAM_LOAD_CLOCKWISE_MOMENT, MOMENT_CLOCKWISE_2_DESIGNATION = MOMENT_CLOCKWISE_1_DESIGNATION + " 2";
		public const string MOMENT_COUNTERCLOCKWISE_1_DESIGNATION = Strings.BEAM_LOAD_COUNTERCLOCKWISE_MOMENT, MOMENT_COUNTERCLOCKWISE_2_DESIGNATION = MOMENT_COUNTERCLOCKWISE_1_DESIGNATION + " 2";
		public const string FORCE_DOWN_1_DESIGNATION = Strings.BEAM_LOAD_DOWNWARD_PUNCTUAL_FORCE, FORCE_DOWN_2_DESIGNATION = FORCE_DOWN_1_DESIGNATION + " 2";
		public const string FORCE_UP_1_DESIGNATION = Strings.BEAM_LOAD_UPWARD_PUNCTUAL_FORCE, FORCE_UP_2_DESIGNATION = FORCE_UP_1_DESIGNATION + " 2";

		/// <summary>The load's designation: forces are up and moments counterclockwise when positive (the solver's signs).</summary>
		public string designation => type == LoadType.Moment
			? (magnitude.value < 0 ? MOMENT_CLOCKWISE_1_DESIGNATION : MOMENT_COUNTERCLOCKWISE_1_DESIGNATION)
			: (magnitude.value < 0 ? FORCE_DOWN_1_DESIGNATION : FORCE_UP_1_DESIGNATION);
	}
}

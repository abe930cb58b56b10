using jalrofen.numerics;
using Newtonsoft.Json;
using beamer.localization;

namespace ixsavo.model.design.loads
{
	/// <summary>
	/// A load at one position: a force or a moment, told apart by type. A zero magnitude is
	/// designated up or counterclockwise, since only a negative value picks down or clockwise. Any
	/// type other than LoadType.Moment gets a force designation.
	/// </summary>
	internal class LoadModel : SinglePointThingOnABeam, IThingOnABeam, ILoad
	{
		private string _id;
		private value_with_units _position;
		private value_with_units _magnitude;
		private unit_info _rightSideDisplayUnits;
		private string _type;
		private string _category;

		public string id
		{
			get => _id;
			set => _id = value;
		}

		/// <summary>
		/// Not serialized: it mirrors position, which is written already.
		/// </summary>
		[JsonIgnore]
		public value_with_units displayReferencePosition => _position;

		public value_with_units position
		{
			get => _position;
			set => _position = value;
		}

		public value_with_units magnitude
		{
			get => _magnitude;
			set => _magnitude = value;
		}

		// The magnitude as the load editor (LoadEditView) names it.
		[JsonIgnore]
		public value_with_units force1
		{
			get => _magnitude;
			set => _magnitude = value;
		}

		public unit_info rightSideDisplayUnits
		{
			get => _rightSideDisplayUnits;
			set => _rightSideDisplayUnits = value;
		}

		public string type
		{
			get => _type;
			set => _type = value;
		}

		public string category
		{
			get => _category;
			set => _category = value;
		}

		// The designations the load editor (LoadEditView) shows a point load's inputs by: its direction, and whether it
		// stands at the first or the second position. A first-position designation is the kind's name.
		public const string MOMENT_CLOCKWISE_1_DESIGNATION = Strings.BEAM_LOAD_CLOCKWISE_MOMENT, MOMENT_CLOCKWISE_2_DESIGNATION = MOMENT_CLOCKWISE_1_DESIGNATION + " 2";
		public const string MOMENT_COUNTERCLOCKWISE_1_DESIGNATION = Strings.BEAM_LOAD_COUNTERCLOCKWISE_MOMENT, MOMENT_COUNTERCLOCKWISE_2_DESIGNATION = MOMENT_COUNTERCLOCKWISE_1_DESIGNATION + " 2";
		public const string FORCE_DOWN_1_DESIGNATION = Strings.BEAM_LOAD_DOWNWARD_PUNCTUAL_FORCE, FORCE_DOWN_2_DESIGNATION = FORCE_DOWN_1_DESIGNATION + " 2";
		/// <summary>
		/// Each second-position designation is the first with " 2" appended. Being const, the
		/// Strings values they build on must be compile-time constants too.
		/// </summary>
		public const string FORCE_UP_1_DESIGNATION = Strings.BEAM_LOAD_UPWARD_PUNCTUAL_FORCE, FORCE_UP_2_DESIGNATION = FORCE_UP_1_DESIGNATION + " 2";

		/// <summary>The load's designation: forces are up and moments counterclockwise when positive (the solver's signs).</summary>
		public string designation => type == LoadType.Moment
			? (magnitude.value < 0 ? MOMENT_CLOCKWISE_1_DESIGNATION : MOMENT_COUNTERCLOCKWISE_1_DESIGNATION)
			: (magnitude.value < 0 ? FORCE_DOWN_1_DESIGNATION : FORCE_UP_1_DESIGNATION);
	}
}

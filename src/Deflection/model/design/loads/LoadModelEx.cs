/*
 * Describes one load spread between two positions along a beam, with a magnitude at each end, plus
 * an id, right-side display units, and type and category strings. force1 and force2 are second
 * names for magnitude1 and magnitude2, and displayReferencePosition is a second name for
 * position1. All three are JsonIgnore, so serialization writes each value once.
 */
using jalrofen.numerics;
using Newtonsoft.Json;
using beamer.localization;

namespace ixsavo.model.design.loads
{
	/// <summary>
	/// Unlike LoadModel, it has no SinglePointThingOnABeam base; its reference position is the
	/// first end.
	/// </summary>
	internal class LoadModelEx : IThingOnABeam, ILoad
	{
		private string _id;
		private value_with_units _position1;
		private value_with_units _magnitude1;
		private value_with_units _position2;
		private value_with_units _magnitude2;
		private unit_info _rightSideDisplayUnits;
		private string _type;
		private string _category;

		public string id
		{
			get => _id;
			set => _id = value;
		}

		[JsonIgnore]
		public value_with_units displayReferencePosition => _position1;

		public value_with_units position1
		{
			get => _position1;
			set => _position1 = value;
		}

		public value_with_units magnitude1
		{
			get => _magnitude1;
			set => _magnitude1 = value;
		}

		public value_with_units position2
		{
			get => _position2;
			set => _position2 = value;
		}

		public value_with_units magnitude2
		{
			get => _magnitude2;
			set => _magnitude2 = value;
		}

		// The magnitudes as the load editor (LoadEditView) names them.
		[JsonIgnore]
		public value_with_units force1
		{
			get => _magnitude1;
			set => _magnitude1 = value;
		}

		[JsonIgnore]
		public value_with_units force2
		{
			get => _magnitude2;
			set => _magnitude2 = value;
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

		// The designation the load editor (LoadEditView) shows a distributed load's inputs by.
		public const string LINEAR_DISTRIBUTED_LOAD_DESIGNATION = Strings.BEAM_LOAD_LINEAR_DISTRIBUTED_LOAD;
	}
}

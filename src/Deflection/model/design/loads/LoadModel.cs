using jalrofen.numerics;
using Newtonsoft.Json;

namespace ixsavo.model.design.loads
{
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
			set => _id = value;
		}

		[JsonIgnore]
		public value_with_units displayReferencePosition { get; }

		public value_with_units position
		{
			set => _position = value;
		}

		public value_with_units magnitude
		{
			set => _magnitude = value;
		}

		public unit_info rightSideDisplayUnits
		{
			set => _rightSideDisplayUnits = value;
		}

		public string type
		{
			set => _type = value;
		}

		public string category
		{
			set => _category = value;
		}
	}
}

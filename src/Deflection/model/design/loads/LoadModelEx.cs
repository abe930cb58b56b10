using jalrofen.numerics;
using Newtonsoft.Json;

namespace ixsavo.model.design.loads
{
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
			set => _id = value;
		}

		[JsonIgnore]
		public value_with_units displayReferencePosition { get; }

		public value_with_units position1
		{
			set => _position1 = value;
		}

		public value_with_units magnitude1
		{
			set => _magnitude1 = value;
		}

		public value_with_units position2
		{
			set => _position2 = value;
		}

		public value_with_units magnitude2
		{
			set => _magnitude2 = value;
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

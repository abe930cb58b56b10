using jalrofen.numerics;
using Newtonsoft.Json;

namespace ixsavo.model.design.loads
{
	internal partial class LoadModel : SinglePointThingOnABeam, IThingOnABeam, ILoad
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
	}
}

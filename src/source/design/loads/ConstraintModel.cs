using beamer.model.constraints;
using Newtonsoft.Json;
using jalrofen.numerics;

namespace ixsavo.model.design.loads
{
    partial class ConstraintModel : SinglePointThingOnABeam, IThingOnABeam
    {
        private string _id;
        private string _type;
        private value_with_units _position;
        private unit_info _rightSideDisplayUnits;
        private value_with_units? _settlementY;
        private value_with_units? _springConstantY;
        public string id { get { return _id; } set { _id = value; } }
        public string type { get { return _type; } set { _type = value; } }
        [JsonIgnore]
        public value_with_units displayReferencePosition => _position;
        public value_with_units position { get { return _position; } set { _position = value; } }
        public unit_info rightSideDisplayUnits { get { return _rightSideDisplayUnits; } set { _rightSideDisplayUnits = value; } }
        public value_with_units? settlementY { get { return _settlementY; } set { _settlementY = value; } }
        public value_with_units? springConstantY { get { return _springConstantY; } set { _springConstantY = value; } }
        public static value_with_units zeroSpringConstant { get; } = new value_with_units(0, ForceDensityUnits.NewtonPerMeter.key);
    }
}

using YamlDotNet.Core;
using YamlDotNet.Serialization;
using jalrofen.numerics;
using Jalrofen.Conversions;
using jalrofen.serialization;
using unit_case = jalrofen.numerics.unit;
using beamer.model.db;
using jalrofen.structures;
using static jalrofen.serialization.serialization;

namespace beamer.model.material
{
    record material_db_record_dao
    {
        string _id;
        string _country;
        string _standardCode;
        string _reference;
        string _nameKey;
        string _speciesKey;
        string _speciesCombination;
        string _category;
        string _gradingType;
        string _gradeKey;
        string _gradeCode;
        value_with_units_dao _elasticModulus;
        value_with_units_dao? _elasticModulusYY;
        value_with_units_dao _weightDensity;
        value_with_units_dao? _yieldStrength;
        (ShapeSelector shape, value_with_units_dao strength, value_with_units_dao strain)[] _yieldStrengths;
        value_with_units_dao? _yieldStrengthShear;
        value_with_units_dao? _ultimateStrengthTension;
        (value_with_units_dao min, value_with_units_dao max)? _ultimateStrengthTensionRange;
        (ShapeSelector shape, value_with_units_dao strength, value_with_units_dao strain)[] _ultimateStrengths;
        value_with_units_dao? _ultimateStrengthCompression;
        value_with_units_dao? _ultimateStrengthShear;
        value_with_units_dao? _ultimateStrengthShearYY;
        value_with_units_dao? _extremeFiberStress;
        value_with_units_dao? _extremeFiberStressNegative;
        value_with_units_dao? _extremeFiberStressYY;
        string _extremeFiberStressesPsi;

        public string id
        {
            set
            {
            }
        }
        public string country
        {
            set
            {
            }
        }
        public string standardCode
        {
            set
            {
            }
        }
        public string reference
        {
            set
            {
            }
        }

        public string nameKey
        {
            set
            {
            }
        }
        public string speciesKey
        {
            set
            {
            }
        }
        public string speciesCombination
        {
            set
            {
            }
        }
        public string category
        {
            set
            {
            }
        }
        public string gradingType
        {
            set
            {
            }
        }
        public string gradeKey
        {
            set
            {
            }
        }
        public string gradeCode
        {
            set
            {
            }
        }
        public value_with_units_dao elasticModulus
        {
            set
            {
                this._elasticModulus = value;
            }
        }
        public value_with_units_dao? elasticModulusYY
        {
            set
            {
                this._elasticModulusYY = value;
            }
        }
        public value_with_units_dao weightDensity
        {
            set
            {
                this._weightDensity = value;
            }
        }
        public value_with_units_dao? yieldStrength
        {
            set
            {
                _yieldStrength = value;
            }
        }

        public (ShapeSelector, value_with_units_dao, value_with_units_dao)[] yieldStrengths
        {
            set
            {
                this._yieldStrengths = value;
            }
        }

        public value_with_units_dao? yieldStrengthShear
        {
            set
            {
                this._yieldStrengthShear = value;
            }
        }

        public value_with_units_dao? ultimateStrengthTension
        {
            set
            {
                _ultimateStrengthTension = value;
            }
        }

        public (value_with_units_dao, value_with_units_dao)? ultimateStrengthTensionRange
        {
            set
            {
                _ultimateStrengthTensionRange = value;
            }
        }

        public (ShapeSelector, value_with_units_dao, value_with_units_dao)[] ultimateStrengths
        {
            set
            {
                this._ultimateStrengths = value;
            }
        }

        public value_with_units_dao? ultimateStrengthCompression
        {
            set
            {
                this._ultimateStrengthCompression = value;
            }
        }

        public value_with_units_dao? ultimateStrengthShear
        {
            set
            {
                this._ultimateStrengthShear = value;
            }
        }
        
        public value_with_units_dao? ultimateStrengthShearYY
        {
            set
            {
                this._ultimateStrengthShearYY = value;
            }
        }

        public value_with_units_dao? extremeFiberStress
        {
            set
            {
                _extremeFiberStress = value;
            }
        }

        public value_with_units_dao? extremeFiberStressNegative
        {
            set
            {
                _extremeFiberStressNegative = value;
            }
        }

        public value_with_units_dao? extremeFiberStressYY
        {
            set
            {
                this._extremeFiberStressYY = value;
            }
        }

        [YamlMember(ScalarStyle = ScalarStyle.Literal)]
        public string extremeFiberStressesPsi {
            set
            {
                this._extremeFiberStressesPsi = value;
            }
        }
    }
}

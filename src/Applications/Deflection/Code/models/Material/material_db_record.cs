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
    record material_db_record
    {
        string _id;
        bool _legacy;
        string _nameKey;
        string _speciesKey;
        string _speciesCombination;
        string _category;
        string _gradingType;
        string _country;
        string _standardCode;
        string _reference;
        string _gradeKey;
        string _gradeCode;
        value_with_units _elasticModulus;
        value_with_units? _elasticModulusYY;
        value_with_units _weightDensity;
        value_with_units? _yieldStrength;
        (ShapeSelector shape, value_with_units strength, value_with_units strain)[] _yieldStrengths;
        value_with_units? _yieldStrengthShear;
        value_with_units? _ultimateStrengthTension;
        (value_with_units min, value_with_units max)? _ultimateStrengthTensionRange;
        (ShapeSelector shape, value_with_units strength, value_with_units strain)[] _ultimateStrengths;
        value_with_units? _ultimateStrengthCompression;
        value_with_units? _ultimateStrengthShear;
        value_with_units? _ultimateStrengthShearYY;
        value_with_units? _extremeFiberStress;
        value_with_units? _extremeFiberStressNegative;
        value_with_units? _extremeFiberStressYY;
        (value_with_units angle, (value_with_units min, value_with_units max)[] fiberStresses)[] _extremeFiberStresses;


        public string id
        {
            set
            {
            }
        }
        public bool legacy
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
        public value_with_units elasticModulus
        {
            set
            {
                this._elasticModulus = value;
            }
        }
        public value_with_units? elasticModulusYY
        {
            set
            {
                this._elasticModulusYY = value;
            }
        }

        public value_with_units weightDensity
        {
            set
            {
                this._weightDensity = value;
            }
        }

        public value_with_units? yieldStrength
        {
            set
            {
                _yieldStrength = value;
            }
        }

        public (ShapeSelector shape, value_with_units, value_with_units)[] yieldStrengths
        {
            set
            {
                this._yieldStrengths = value;
            }
        }

        public value_with_units? yieldStrengthShear
        {
            set
            {
                this._yieldStrengthShear = value;
            }
        }

        public value_with_units? ultimateStrengthTension
        {
            set
            {
                _ultimateStrengthTension = value;
            }
        }

        public (value_with_units, value_with_units)? ultimateStrengthTensionRange
        {
            set
            {
                _ultimateStrengthTensionRange = value;
            }
        }

        public (ShapeSelector shape, value_with_units strength, value_with_units strain)[] ultimateStrengths
        {
            set
            {
                this._ultimateStrengths = value;
            }
        }

        public value_with_units? ultimateStrengthCompression
        {
            set
            {
                this._ultimateStrengthCompression = value;
            }
        }

        public value_with_units? ultimateStrengthShear
        {
            set
            {
                this._ultimateStrengthShear = value;
            }
        }

        public value_with_units? ultimateStrengthShearYY
        {
            set
            {
                this._ultimateStrengthShearYY = value;
            }
        }

        public value_with_units? extremeFiberStress
        {
            set
            {
                _extremeFiberStress = value;
            }
        }

        public value_with_units? extremeFiberStressNegative
        {
            set
            {
                _extremeFiberStressNegative = value;
            }
        }

        public value_with_units? extremeFiberStressYY
        {
            set
            {
                _extremeFiberStressYY = value;
            }
        }

        public (value_with_units, (value_with_units min, value_with_units max)[])[] extremeFiberStresses
        {
            set
            {
                this._extremeFiberStresses = value;
            }
        }
    }
}

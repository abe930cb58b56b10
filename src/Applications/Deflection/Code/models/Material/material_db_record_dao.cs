/*
 * Holds the same material entry as material_db_record, with each quantity as value_with_units_dao
 * and each property again a plain pass-through to its backing field. It has no legacy member. Its
 * per-angle fiber stress table is a single string rather than a tuple array. The one YamlDotNet
 * attribute controls how that string is written as YAML, and nothing in this record parses or
 * checks any value.
 */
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
    /// <summary>
    /// Declares country, standardCode and reference ahead of the name and species keys, an order
    /// that differs from material_db_record. Record equality again compares every field, with
    /// arrays compared by reference.
    /// </summary>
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
        /// <summary>
        /// Only elasticModulus and weightDensity are non-nullable quantities here, matching
        /// material_db_record.
        /// </summary>
        value_with_units_dao _elasticModulus;
        value_with_units_dao? _elasticModulusYY;
        value_with_units_dao _weightDensity;
        /// <summary>
        /// The single yield strength and the per-shape _yieldStrengths array are stored
        /// independently, as in material_db_record.
        /// </summary>
        value_with_units_dao? _yieldStrength;
        (ShapeSelector shape, value_with_units_dao strength, value_with_units_dao strain)[] _yieldStrengths;
        value_with_units_dao? _yieldStrengthShear;
        /// <summary>
        /// Tensile ultimate strength may appear as this single value, as the min/max pair below, or
        /// per shape in _ultimateStrengths, with no consistency enforced.
        /// </summary>
        value_with_units_dao? _ultimateStrengthTension;
        (value_with_units_dao min, value_with_units_dao max)? _ultimateStrengthTensionRange;
        (ShapeSelector shape, value_with_units_dao strength, value_with_units_dao strain)[] _ultimateStrengths;
        value_with_units_dao? _ultimateStrengthCompression;
        value_with_units_dao? _ultimateStrengthShear;
        value_with_units_dao? _ultimateStrengthShearYY;
        value_with_units_dao? _extremeFiberStress;
        value_with_units_dao? _extremeFiberStressNegative;
        value_with_units_dao? _extremeFiberStressYY;
        /// <summary>
        /// Takes the place of material_db_record's per-angle tuple array. Nothing in this record
        /// interprets the text, so it holds exactly what was assigned.
        /// </summary>
        string _extremeFiberStressesPsi;

        public string id
        {
            get => this._id;
            set
            {
                this._id = value;
            }
        }
        public string country
        {
            get => this._country;
            set
            {
                this._country = value;
            }
        }
        public string standardCode
        {
            get => this._standardCode;
            set
            {
                this._standardCode = value;
            }
        }
        public string reference
        {
            get => this._reference;
            set
            {
                this._reference = value;
            }
        }

        public string nameKey
        {
            get => this._nameKey;
            set
            {
                this._nameKey = value;
            }
        }
        public string speciesKey
        {
            get => this._speciesKey;
            set
            {
                this._speciesKey = value;
            }
        }
        public string speciesCombination
        {
            get => this._speciesCombination;
            set
            {
                this._speciesCombination = value;
            }
        }
        public string category
        {
            get => this._category;
            set
            {
                this._category = value;
            }
        }
        public string gradingType
        {
            get => this._gradingType;
            set
            {
                this._gradingType = value;
            }
        }
        public string gradeKey
        {
            get => this._gradeKey;
            set
            {
                this._gradeKey = value;
            }
        }
        public string gradeCode
        {
            get => this._gradeCode;
            set
            {
                this._gradeCode = value;
            }
        }
        public value_with_units_dao elasticModulus
        {
            get => this._elasticModulus;
            set
            {
                this._elasticModulus = value;
            }
        }
        public value_with_units_dao? elasticModulusYY
        {
            get => this._elasticModulusYY;
            set
            {
                this._elasticModulusYY = value;
            }
        }
        public value_with_units_dao weightDensity
        {
            get => this._weightDensity;
            set
            {
                this._weightDensity = value;
            }
        }
        public value_with_units_dao? yieldStrength
        {
            get => this._yieldStrength;
            set
            {
                _yieldStrength = value;
            }
        }

        /// <summary>
        /// All three tuple element names are dropped here, including shape, which
        /// material_db_record's yieldStrengths keeps. Readers of this property use Item1 to Item3.
        /// </summary>
        public (ShapeSelector, value_with_units_dao, value_with_units_dao)[] yieldStrengths
        {
            get => this._yieldStrengths;
            set
            {
                this._yieldStrengths = value;
            }
        }

        public value_with_units_dao? yieldStrengthShear
        {
            get => this._yieldStrengthShear;
            set
            {
                this._yieldStrengthShear = value;
            }
        }

        public value_with_units_dao? ultimateStrengthTension
        {
            get => this._ultimateStrengthTension;
            set
            {
                _ultimateStrengthTension = value;
            }
        }

        /// <summary>
        /// Through this property the bounds are Item1 and Item2, not min and max. A null value
        /// means no range is present.
        /// </summary>
        public (value_with_units_dao, value_with_units_dao)? ultimateStrengthTensionRange
        {
            get => this._ultimateStrengthTensionRange;
            set
            {
                _ultimateStrengthTensionRange = value;
            }
        }

        /// <summary>
        /// Drops every tuple element name, unlike the matching property on material_db_record,
        /// which keeps shape, strength and strain.
        /// </summary>
        public (ShapeSelector, value_with_units_dao, value_with_units_dao)[] ultimateStrengths
        {
            get => this._ultimateStrengths;
            set
            {
                this._ultimateStrengths = value;
            }
        }

        public value_with_units_dao? ultimateStrengthCompression
        {
            get => this._ultimateStrengthCompression;
            set
            {
                this._ultimateStrengthCompression = value;
            }
        }

        public value_with_units_dao? ultimateStrengthShear
        {
            get => this._ultimateStrengthShear;
            set
            {
                this._ultimateStrengthShear = value;
            }
        }
        
        public value_with_units_dao? ultimateStrengthShearYY
        {
            get => this._ultimateStrengthShearYY;
            set
            {
                this._ultimateStrengthShearYY = value;
            }
        }

        public value_with_units_dao? extremeFiberStress
        {
            get => this._extremeFiberStress;
            set
            {
                _extremeFiberStress = value;
            }
        }

        public value_with_units_dao? extremeFiberStressNegative
        {
            get => this._extremeFiberStressNegative;
            set
            {
                _extremeFiberStressNegative = value;
            }
        }

        public value_with_units_dao? extremeFiberStressYY
        {
            get => this._extremeFiberStressYY;
            set
            {
                this._extremeFiberStressYY = value;
            }
        }

        /// <summary>
        /// ScalarStyle.Literal asks YamlDotNet to emit this string as a literal block scalar, which
        /// keeps its line breaks as written instead of folding or quoting them.
        /// </summary>
        [YamlMember(ScalarStyle = ScalarStyle.Literal)]
        public string extremeFiberStressesPsi {
            get => this._extremeFiberStressesPsi;
            set
            {
                this._extremeFiberStressesPsi = value;
            }
        }
    }
}

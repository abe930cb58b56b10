/*
 * Stores one material entry as a mutable record in which every public property reads and writes
 * its own private backing field, with no checks or conversion, so whatever is assigned is returned
 * unchanged. Text fields identify and classify the entry, and mechanical quantities are
 * value_with_units values. Optional quantities use the ? form, and quantities given per shape or
 * per angle use arrays of tuples. material_db_record_dao mirrors most of these fields with
 * value_with_units_dao in place of value_with_units.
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
    /// Because this is a record, two instances compare equal when every field compares equal. The
    /// tuple arrays take part by reference, so two entries that hold equal but separate arrays are
    /// not equal.
    /// </summary>
    record material_db_record
    {
        /// <summary>
        /// Stored as given, with no null, empty or format check.
        /// </summary>
        string _id;
        /// <summary>
        /// Has no counterpart in material_db_record_dao, so this flag is not among that record's
        /// fields.
        /// </summary>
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
        /// <summary>
        /// elasticModulus and weightDensity are the only single quantities declared without ?, so
        /// they are the ones every entry is typed to carry.
        /// </summary>
        value_with_units _elasticModulus;
        /// <summary>
        /// The YY modulus is a separate optional field, and nothing in this record falls back from
        /// it to _elasticModulus or the other way round.
        /// </summary>
        value_with_units? _elasticModulusYY;
        value_with_units _weightDensity;
        /// <summary>
        /// The single yield strength and the per-shape _yieldStrengths array are independent
        /// fields: setting one neither fills nor clears the other.
        /// </summary>
        value_with_units? _yieldStrength;
        (ShapeSelector shape, value_with_units strength, value_with_units strain)[] _yieldStrengths;
        value_with_units? _yieldStrengthShear;
        /// <summary>
        /// Tensile ultimate strength can be held three ways: as this single value, as the min/max
        /// pair in _ultimateStrengthTensionRange, and per shape in _ultimateStrengths. Nothing here
        /// keeps the three consistent.
        /// </summary>
        value_with_units? _ultimateStrengthTension;
        (value_with_units min, value_with_units max)? _ultimateStrengthTensionRange;
        (ShapeSelector shape, value_with_units strength, value_with_units strain)[] _ultimateStrengths;
        value_with_units? _ultimateStrengthCompression;
        value_with_units? _ultimateStrengthShear;
        /// <summary>
        /// Like the other YY fields, this sits beside its unsuffixed counterpart as a separate
        /// value, and no fallback between them happens in this record.
        /// </summary>
        value_with_units? _ultimateStrengthShearYY;
        /// <summary>
        /// Three single fiber-stress values come first. After them, _extremeFiberStresses holds a
        /// per-angle table in which each entry pairs an angle with an array of min/max stress
        /// bounds.
        /// </summary>
        value_with_units? _extremeFiberStress;
        value_with_units? _extremeFiberStressNegative;
        value_with_units? _extremeFiberStressYY;
        (value_with_units angle, (value_with_units min, value_with_units max)[] fiberStresses)[] _extremeFiberStresses;


        public string id
        {
            get => this._id;
            set
            {
                this._id = value;
            }
        }
        public bool legacy
        {
            get => this._legacy;
            set
            {
                this._legacy = value;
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
        public value_with_units elasticModulus
        {
            get => this._elasticModulus;
            set
            {
                this._elasticModulus = value;
            }
        }
        public value_with_units? elasticModulusYY
        {
            get => this._elasticModulusYY;
            set
            {
                this._elasticModulusYY = value;
            }
        }

        public value_with_units weightDensity
        {
            get => this._weightDensity;
            set
            {
                this._weightDensity = value;
            }
        }

        public value_with_units? yieldStrength
        {
            get => this._yieldStrength;
            set
            {
                _yieldStrength = value;
            }
        }

        /// <summary>
        /// The property's tuple type keeps the shape name but drops the strength and strain names
        /// that the field declares. Code reading through this property therefore sees Item2 and
        /// Item3. The underlying types are identical, so the getter and setter need no conversion.
        /// </summary>
        public (ShapeSelector shape, value_with_units, value_with_units)[] yieldStrengths
        {
            get => this._yieldStrengths;
            set
            {
                this._yieldStrengths = value;
            }
        }

        public value_with_units? yieldStrengthShear
        {
            get => this._yieldStrengthShear;
            set
            {
                this._yieldStrengthShear = value;
            }
        }

        public value_with_units? ultimateStrengthTension
        {
            get => this._ultimateStrengthTension;
            set
            {
                _ultimateStrengthTension = value;
            }
        }

        /// <summary>
        /// The min and max element names are dropped here, so through this property the bounds are
        /// Item1 and Item2. A null value means no range is stored.
        /// </summary>
        public (value_with_units, value_with_units)? ultimateStrengthTensionRange
        {
            get => this._ultimateStrengthTensionRange;
            set
            {
                _ultimateStrengthTensionRange = value;
            }
        }

        /// <summary>
        /// Unlike yieldStrengths, this property keeps all three tuple element names from its field.
        /// </summary>
        public (ShapeSelector shape, value_with_units strength, value_with_units strain)[] ultimateStrengths
        {
            get => this._ultimateStrengths;
            set
            {
                this._ultimateStrengths = value;
            }
        }

        public value_with_units? ultimateStrengthCompression
        {
            get => this._ultimateStrengthCompression;
            set
            {
                this._ultimateStrengthCompression = value;
            }
        }

        public value_with_units? ultimateStrengthShear
        {
            get => this._ultimateStrengthShear;
            set
            {
                this._ultimateStrengthShear = value;
            }
        }

        public value_with_units? ultimateStrengthShearYY
        {
            get => this._ultimateStrengthShearYY;
            set
            {
                this._ultimateStrengthShearYY = value;
            }
        }

        public value_with_units? extremeFiberStress
        {
            get => this._extremeFiberStress;
            set
            {
                _extremeFiberStress = value;
            }
        }

        public value_with_units? extremeFiberStressNegative
        {
            get => this._extremeFiberStressNegative;
            set
            {
                _extremeFiberStressNegative = value;
            }
        }

        public value_with_units? extremeFiberStressYY
        {
            get => this._extremeFiberStressYY;
            set
            {
                _extremeFiberStressYY = value;
            }
        }

        /// <summary>
        /// Through this property the outer tuple loses its angle and fiberStresses names and
        /// becomes Item1 and Item2, while the inner min/max names remain usable.
        /// </summary>
        public (value_with_units, (value_with_units min, value_with_units max)[])[] extremeFiberStresses
        {
            get => this._extremeFiberStresses;
            set
            {
                this._extremeFiberStresses = value;
            }
        }
    }
}

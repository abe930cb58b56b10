using System;
using System.Collections.Generic;
using beamer;
using beamer.model.beams;
using beamer.model.constraints;
using beamer.model.crosssection;
using beamer.model.loads;
using jalrofen.numerics;
using Newtonsoft.Json;
using ixsavo.model.design.loads;
using jalrofen.app;
using jalrofen.config;
using System.Linq;
using beamer.model.material;

namespace ixsavo.model.design
{
    partial class BeamAnalysisFile : BeamAnalysisModel, PersistedModel, IBeamSetupModel
    {
        public const string currentVersion = "5.0";
        private string _version;
        private string _id;
        private string _revision;
        private string _previous;
        private long _createdOn;
        private long _updatedOn;
        private bool _isDeleted;
        private bool _isReusable;
        private string _title;
        private string _description;
        private string _notes;
        private value_with_units _beamLength;
        private value_with_units? _maxUnbracedLength;
        private geometry_model _crossSection;
        private material_model _material;
        private HashSet<LoadModel> _pointLoads;
        private HashSet<LoadModelEx> _distributedLoads;
        private HashSet<ConstraintModel> _supports;
        private bool _applyBeamWeight;
        private limits_model _limits;
        private Dictionary<String, unit_info> _preferredUnits;
        private report_formatting? _format;
        public string version { get { return _version; } set { _version = value; } }
        public string id { get { return _id; } set { _id = value; } }
        public string revision { get { return _revision; } set { _revision = value; } }
        public string previous { get { return _previous; } set { _previous = value; } }
        public long createdOn { get { return _createdOn; } set { _createdOn = value; } }
        public long updatedOn { get { return _updatedOn; } set { _updatedOn = value; } }
        public bool isDeleted { get { return _isDeleted; } set { _isDeleted = value; } }
        /// <summary>
        /// Set-only, so Json.NET reads this value from a file but never writes it back out.
        /// </summary>
        public bool isReusable { set { _isReusable = value; } }
        public string title { get { return _title; } set { _title = value; } }
        public string description { get { return _description; } set { _description = value; } }
        public string notes { get { return _notes; } set { _notes = value; } }
        public value_with_units beamLength { get { return _beamLength; } set { _beamLength = value; } }
        public value_with_units? maxUnbracedLength { get { return _maxUnbracedLength; } set { _maxUnbracedLength = value; } }
        public geometry_model crossSection { get { return _crossSection; } set { _crossSection = value; } }
        public material_model material { get { return _material; } set { _material = value; } }
        public HashSet<LoadModel> pointLoads { get { return _pointLoads; } set { _pointLoads = value; } }
        public HashSet<LoadModelEx> distributedLoads { get { return _distributedLoads; } set { _distributedLoads = value; } }
        public HashSet<ConstraintModel> supports { get { return _supports; } set { _supports = value; } }
        public bool applyBeamWeight { get { return _applyBeamWeight; } set { _applyBeamWeight = value; } }
        public limits_model limits { get { return _limits; } set { _limits = value; } }
        /// <summary>
        /// Still read and written, but write_units keeps its units in format.units instead.
        /// </summary>
        [Obsolete]
        public Dictionary<String, unit_info> preferredUnits { get { return _preferredUnits; } set { _preferredUnits = value; } }
        public report_formatting? format { get { return _format; } set { _format = value; } }
        /// <summary>
        /// Same field as id, and ignored by Json.NET so the id is written to the file only once.
        /// </summary>
        [JsonIgnore]
        public override string modelId { get { return _id; } set { _id = value; } }
        
        public partial class LoadModelEqualityComparer : IEqualityComparer<IThingOnABeam>
        {
            /// <summary>
            /// Two entries match when they are the same object or carry the same id, so two entries
            /// whose ids are both null also match.
            /// </summary>
            public bool Equals(IThingOnABeam x, IThingOnABeam y) => ReferenceEquals(x, y) || (x != null && y != null && x.id == y.id);

            /// <summary>
            /// Hashes the id only, which keeps it consistent with Equals; an entry with a null id
            /// hashes to 0, and obj itself must not be null.
            /// </summary>
            public int GetHashCode(IThingOnABeam obj) => obj.id?.GetHashCode() ?? 0;
        }

        // What the design's edit handlers (DesignEditController) read and write of a design file.
        public BeamAnalysisFile() { }

        /// <summary>A copy of the design (its load and support sets copied).</summary>
        public BeamAnalysisFile(BeamAnalysisFile src)
        {
            // Copies every field; the three collections below get new sets so that adding to or
            // removing from the copy leaves src's sets unchanged.
            _version = src._version; _id = src._id; _revision = src._revision; _previous = src._previous;
            _createdOn = src._createdOn; _updatedOn = src._updatedOn; _isDeleted = src._isDeleted; _isReusable = src._isReusable;
            _title = src._title; _description = src._description; _notes = src._notes;
            // The cross-section and material records are init-only and are changed only through
            // `with`, so sharing them with src is harmless.
            _beamLength = src._beamLength; _maxUnbracedLength = src._maxUnbracedLength; _crossSection = src._crossSection; _material = src._material;
            _pointLoads = src._pointLoads == null ? null : new HashSet<LoadModel>(src._pointLoads);
            _distributedLoads = src._distributedLoads == null ? null : new HashSet<LoadModelEx>(src._distributedLoads);
            // The new sets use the default equality comparer, not any comparer of src's sets, and
            // they hold the same ConstraintModel objects as src's.
            _supports = src._supports == null ? null : new HashSet<ConstraintModel>(src._supports);
            // _limits is shared here; the constructors below replace it with a new record through
            // `with`, so src's limits are untouched.
            _applyBeamWeight = src._applyBeamWeight; _limits = src._limits; _preferredUnits = src._preferredUnits; _format = src._format;
            // Not persisted, so it is copied here explicitly.
            beamIntegrationIncrementsPerInch = src.beamIntegrationIncrementsPerInch;
        }

        /// <summary>A copy of the design with the deflection limit L/denominator.</summary>
        public BeamAnalysisFile(BeamAnalysisFile src, double deflectionLimitDenominator) : this(src)
        {
            // A design without limits starts from an empty record. The double-to-decimal cast
            // throws OverflowException on NaN, infinity or out-of-range values; 360 gives a limit
            // of L/360.
            _limits = (_limits ?? new limits_model()) with { deflectionLimitDenominator = (decimal)deflectionLimitDenominator };
        }

        /// <summary>A copy of the design without a deflection limit of its own.</summary>
        public BeamAnalysisFile(BeamAnalysisFile src, NoCustomDeflectionLimitDenominator none) : this(src)
        {
            // A null denominator means the design sets no deflection limit of its own.
            _limits = (_limits ?? new limits_model()) with { deflectionLimitDenominator = null };
        }

        /// <summary>Marks the copy made without a deflection limit of its own.</summary>
        public sealed class NoCustomDeflectionLimitDenominator { }

        /// <summary>The key the design is stored under and its revision.</summary>
        public (string collection, string revision) getIdentifier() => (_id, _revision);

        /// <summary>How far the cross-section is turned, in whole degrees clockwise.</summary>
        public int getRotationDegreesClockwiseIntValue() => (int)Math.Round(_crossSection?.reference?.rotation ?? 0);

        /// <summary>The section's properties (area, second moments, moduli), turned by the design's rotation.</summary>
        [JsonIgnore]
        public beamer.model.calculation.computed_shape_property_results crossSectionPropertyResults => beamer.util.CrossSectionHelper.getCrossSectionPropertyResultsFromModelBasic(_crossSection, getRotationDegreesClockwiseIntValue(), null);

        public value_with_units getSpannedLength() => _beamLength;
        /// <summary>Writes the beam's length: loads and supports past its end move to the end.</summary>
        public invalidable<value_with_units> writeSpannedLength(value_with_units length)
        {
            // The length is written first; positions are clamped afterwards against the new
            // length.
            var written = new invalidable<value_with_units>(_beamLength, v => _beamLength = v).write(length);
            // Compares raw values only, so positions and length must share units. Only the far end
            // is clamped: with length 10, a position of 12 becomes 10 and 4 stays 4.
            value_with_units onBeam(value_with_units p) { if (p.value > length.value) p.value = length.value; return p; }
            // A missing set counts as empty; each clamped position is assigned back to its owner.
            foreach (var l in _pointLoads ?? new HashSet<LoadModel>()) l.position = onBeam(l.position);
            foreach (var l in _distributedLoads ?? new HashSet<LoadModelEx>()) { l.position1 = onBeam(l.position1); l.position2 = onBeam(l.position2); }
            foreach (var s in _supports ?? new HashSet<ConstraintModel>()) s.position = onBeam(s.position);
            return written;
        }

        /// <summary>How finely the beam is integrated along its length (steps per inch); scaled with the length when it changes.</summary>
        [JsonIgnore]
        public double beamIntegrationIncrementsPerInch { get; set; }

        /// <summary>The bracing of the compression flange: its unbraced length is the design's.</summary>
        [JsonIgnore]
        public BracingLengthModel bracingComponent {
            get => _bracingComponent;
            // Only the unbraced length goes to the file; setting null clears it, and after loading
            // this component is null.
            set { _bracingComponent = value; _maxUnbracedLength = value?.unbracedLength; }
        }
        BracingLengthModel _bracingComponent;

        // The material's strengths as values the cards edit (written through to the material).
        [JsonIgnore]
        public invalidable<value_with_units?> bendingStrengthInvalidable => new invalidable<value_with_units?>(_material?.bendingStrength, v => _material = (_material ?? new material_model()) with { bendingStrength = v });
        /// <summary>
        /// Each read wraps the current value. Each write replaces _material with a new record, and
        /// a missing material is first created with default values.
        /// </summary>
        [JsonIgnore]
        public invalidable<value_with_units?> negativeBendingStrengthInvalidable => new invalidable<value_with_units?>(_material?.negativeBendingStrength, v => _material = (_material ?? new material_model()) with { negativeBendingStrength = v });
        [JsonIgnore]
        public invalidable<value_with_units?> shearStrengthInvalidable => new invalidable<value_with_units?>(_material?.shearStrength, v => _material = (_material ?? new material_model()) with { shearStrength = v });

        // How the design's report is formatted (its units, notation, moment sign), as FormatModelController writes it.
        // With replace false a setting already made in the design is kept.
        public void write_units(LightweightUserUnitsFacade units, bool replace)
        {
            // report_formatting is a struct, so f is a copy and must be assigned back to format or
            // the change is lost.
            var f = format ?? new report_formatting();
            // The units are copied into a new dictionary, so later changes to units.dataRef do not
            // reach the design.
            if (replace || f.units == null) f.units = new Dictionary<string, unit_info>(units.dataRef);
            format = f;
        }

        /// <summary>
        /// Only a missing notation counts as unset; significant figures are written together with
        /// it.
        /// </summary>
        public void write_notation(number_display_formatting notation, bool replace)
        {
            var f = format ?? new report_formatting();
            if (replace || f.notation == null) {
                f.notation = notation.type;
                f.significantFigures = notation.significantFigures;
            }
            format = f;
        }

        public void write_flip_moment(bool flipMoment, bool replace)
        {
            var f = format ?? new report_formatting();
            // With replace false, an explicit false already stored is kept as well.
            if (replace || f.flipMomentDiagram == null) f.flipMomentDiagram = flipMoment;
            format = f;
        }

        /// <summary>The loads on the beam (point loads, then distributed ones), as the load panel lists them.</summary>
        [JsonIgnore]
        public IEnumerable<IThingOnABeam> loads => (pointLoads ?? Enumerable.Empty<LoadModel>()).Cast<IThingOnABeam>()
            .Concat((distributedLoads ?? Enumerable.Empty<LoadModelEx>()).Cast<IThingOnABeam>());

        /// <summary>
        /// Takes a material from the library: a reference to its record, its elastic modulus, weight density and
        /// strengths (bending: the extreme fibre stresses where the record gives them; shear: the shear yield
        /// strength, else the ultimate shear strength). Values stay in internal units, as every value of the design;
        /// the user's <paramref name="units"/> apply when they are shown.
        /// </summary>
        public void applyMaterial(material_db_record record, LightweightUserUnitsFacade units)
        {
            // Replaces the whole material, so strengths edited earlier are lost; strengths the
            // record lacks stay null. The autoSelected flag is false.
            this.material = new material_model
            {
                reference = new material_reference { id = record.id, autoSelected = false },
                renderHint = record.category,
                elasticModulus = record.elasticModulus,
                weightDensity = record.weightDensity,
                bendingStrength = record.extremeFiberStress,
                negativeBendingStrength = record.extremeFiberStressNegative,
                shearStrength = record.yieldStrengthShear ?? record.ultimateStrengthShear,
                yieldStrength = record.yieldStrength,
            };
        }
    }
}

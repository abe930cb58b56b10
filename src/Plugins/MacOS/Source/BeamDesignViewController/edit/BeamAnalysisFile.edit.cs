using System;
using System.Collections.Generic;
using beamer.model.constraints;
using beamer.model.loads;
using jalrofen.numerics;
using Newtonsoft.Json;
using ixsavo.model.design.loads;

namespace ixsavo.model.design
{
    // What the design's edit handlers (DesignEditController) read and write of a design file.
    partial class BeamAnalysisFile
    {
        public BeamAnalysisFile() { }

        /// <summary>A copy of the design (its load and support sets copied).</summary>
        public BeamAnalysisFile(BeamAnalysisFile src)
        {
            _version = src._version; _id = src._id; _revision = src._revision; _previous = src._previous;
            _createdOn = src._createdOn; _updatedOn = src._updatedOn; _isDeleted = src._isDeleted; _isReusable = src._isReusable;
            _title = src._title; _description = src._description; _notes = src._notes;
            _beamLength = src._beamLength; _maxUnbracedLength = src._maxUnbracedLength; _crossSection = src._crossSection; _material = src._material;
            _pointLoads = src._pointLoads == null ? null : new HashSet<LoadModel>(src._pointLoads);
            _distributedLoads = src._distributedLoads == null ? null : new HashSet<LoadModelEx>(src._distributedLoads);
            _supports = src._supports == null ? null : new HashSet<ConstraintModel>(src._supports);
            _applyBeamWeight = src._applyBeamWeight; _limits = src._limits; _preferredUnits = src._preferredUnits; _format = src._format;
            beamIntegrationIncrementsPerInch = src.beamIntegrationIncrementsPerInch;
        }

        /// <summary>A copy of the design with the deflection limit L/denominator.</summary>
        public BeamAnalysisFile(BeamAnalysisFile src, double deflectionLimitDenominator) : this(src)
        {
            _limits = (_limits ?? new limits_model()) with { deflectionLimitDenominator = (decimal)deflectionLimitDenominator };
        }

        /// <summary>A copy of the design without a deflection limit of its own.</summary>
        public BeamAnalysisFile(BeamAnalysisFile src, NoCustomDeflectionLimitDenominator none) : this(src)
        {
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
        public invalidable<value_with_units> writeSpannedLength(value_with_units length) => new invalidable<value_with_units>(_beamLength, v => _beamLength = v).write(length);

        /// <summary>How finely the beam is integrated along its length (steps per inch); scaled with the length when it changes.</summary>
        [JsonIgnore]
        public double beamIntegrationIncrementsPerInch { get; set; }

        /// <summary>The bracing of the compression flange: its unbraced length is the design's.</summary>
        [JsonIgnore]
        public BracingLengthModel bracingComponent {
            get => _bracingComponent;
            set { _bracingComponent = value; _maxUnbracedLength = value?.unbracedLength; }
        }
        BracingLengthModel _bracingComponent;

        // The material's strengths as values the cards edit (written through to the material).
        [JsonIgnore]
        public invalidable<value_with_units?> bendingStrengthInvalidable => new invalidable<value_with_units?>(_material?.bendingStrength, v => _material = (_material ?? new material_model()) with { bendingStrength = v });
        [JsonIgnore]
        public invalidable<value_with_units?> negativeBendingStrengthInvalidable => new invalidable<value_with_units?>(_material?.negativeBendingStrength, v => _material = (_material ?? new material_model()) with { negativeBendingStrength = v });
        [JsonIgnore]
        public invalidable<value_with_units?> shearStrengthInvalidable => new invalidable<value_with_units?>(_material?.shearStrength, v => _material = (_material ?? new material_model()) with { shearStrength = v });
    }
}

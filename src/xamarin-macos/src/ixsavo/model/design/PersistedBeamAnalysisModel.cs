/*
 * Groups the fields of a beam analysis record: identity and revision metadata, beam length,
 * cross-section, material, loads, supports, limits and report formatting. Each value sits in a
 * private field behind a setter-only property. Nine properties are marked new and hide same-named
 * members inherited from PersistedModel. Assignments through a PersistedBeamAnalysisModel
 * reference land in this class's fields, while code typed against the base type reaches the base
 * members. The nested comparer is declared partial and has no members here.
 */
using jalrofen.images;
using System;
using System.Collections.Generic;
using jalrofen.geometry;
using jalrofen.numerics;
using System.Web.Services.Description;
using System.Text.Json.Serialization;
using jalrofen.config;
using jalrofen.app;
using beamer.bridge;

namespace ixsavo.model.design
{
    internal partial class PersistedBeamAnalysisModel : PersistedModel, IBeamSetupModel
    {
        /// <summary>
        /// Hides the inherited version member, so the setter writes only this class's _version and
        /// never the base member.
        /// </summary>
        public new string version
        {
            set { _version = value; }
        }
        public new string id
        {
            set { _id = value; }
        }
        public new string revision
        {
            set { _revision = value; }
        }
        public new string previous
        {
            set { _previous = value; }
        }
        public new long createdOn
        {
            set { _createdOn = value; }
        }
        public new long updatedOn
        {
            set { _updatedOn = value; }
        }
        public new bool isDeleted
        {
            set { _isDeleted = value; }
        }
        public new bool isReusable
        {
            set { _isReusable = value; }
        }
        public new string title
        {
            set { _title = value; }
        }
        public value_with_units beamLength
        {
            set { _beamLength = value; }
        }
        /// <summary>
        /// This one may be null, whereas beamLength is declared non-nullable.
        /// </summary>
        public value_with_units? maxUnbracedLength
        {
            set { _maxUnbracedLength = value; }
        }
        public geometry_model crossSection
        {
            set { _crossSection = value; }
        }
        public material_model material
        {
            set { _material = value; }
        }
        /// <summary>
        /// The setter keeps the caller's set itself rather than a copy. Later changes the caller
        /// makes to that set show up here, and that set's comparer decides which loads count as
        /// duplicates.
        /// </summary>
        public HashSet<ixsavo.model.design.loads.LoadModel> pointLoads
        {
            set { _pointLoads = value; }
        }
        public HashSet<ixsavo.model.design.loads.LoadModelEx> distributedLoads
        {
            set { _distributedLoads = value; }
        }
        public HashSet<ixsavo.model.design.loads.ConstraintModel> supports
        {
            set { _supports = value; }
        }
        public bool applyBeamWeight
        {
            set { _applyBeamWeight = value; }
        }
        public limits_model limits
        {
            set { _limits = value; }
        }
        /// <summary>
        /// [Obsolete] makes the compiler warn wherever this setter is referenced.
        /// </summary>
        [Obsolete]
        public Dictionary<string, unit_info> preferredUnits
        {
            set { _preferredUnits = value; }
        }
        public report_formatting? format
        {
            set { _format = value; }
        }
        /// <summary>
        /// A const is implicitly static, and new hides a same-named base member.
        /// PersistedBeamAnalysisModel.currentVersion therefore always reads "5.0", whatever the
        /// base declares.
        /// </summary>
        public new const string currentVersion = "5.0";
        private string _version;
        private string _id;
        private string _revision;
        private string? _previous;
        private long _createdOn;
        private long _updatedOn;
        private bool _isDeleted;
        private bool _isReusable;
        private string? _title;
        private value_with_units _beamLength;
        private value_with_units? _maxUnbracedLength;
        private geometry_model _crossSection;
        private material_model _material;
        private HashSet<ixsavo.model.design.loads.LoadModel> _pointLoads;
        private HashSet<ixsavo.model.design.loads.LoadModelEx> _distributedLoads;
        private HashSet<ixsavo.model.design.loads.ConstraintModel> _supports;
        private bool _applyBeamWeight;
        private limits_model _limits;
        private Dictionary<string, unit_info>? _preferredUnits;
        private report_formatting? _format;
        public partial class LoadModelEqualityComparer : IEqualityComparer<ixsavo.model.design.loads.IThingOnABeam>
        {
        }
    }
}

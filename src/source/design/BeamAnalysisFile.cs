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
        public bool isReusable { get { return _isReusable; } set { _isReusable = value; } }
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
        [Obsolete]
        public Dictionary<String, unit_info> preferredUnits { get { return _preferredUnits; } set { _preferredUnits = value; } }
        public report_formatting? format { get { return _format; } set { _format = value; } }
        [JsonIgnore]
        public override string modelId { get { return _id; } set { _id = value; } }
        
        public partial class LoadModelEqualityComparer : IEqualityComparer<IThingOnABeam>
        {
            public bool Equals(IThingOnABeam x, IThingOnABeam y) => ReferenceEquals(x, y) || (x != null && y != null && x.id == y.id);

            public int GetHashCode(IThingOnABeam obj) => obj.id?.GetHashCode() ?? 0;
        }
    }
}

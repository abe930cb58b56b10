using System;
using System.Collections.Generic;
using beamer;
using beamer.model.beams;
using beamer.model.constraints;
using beamer.model.crosssection;
using beamer.model.loads;
using jalrofen.numerics;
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
        public string version { set { _version = value; } }
        public string id { set { _id = value; } }
        public string revision { set { _revision = value; } }
        public string previous { set { _previous = value; } }
        public long createdOn { set { _createdOn = value; } }
        public long updatedOn { set { _updatedOn = value; } }
        public bool isDeleted { set { _isDeleted = value; } }
        public bool isReusable { set { _isReusable = value; } }
        public string title { set { _title = value; } }
        public string description { set { _description = value; } }
        public string notes { set { _notes = value; } }
        public value_with_units beamLength { set { _beamLength = value; } }
        public value_with_units? maxUnbracedLength { set { _maxUnbracedLength = value; } }
        public geometry_model crossSection { set { _crossSection = value; } }
        public material_model material { set { _material = value; } }
        public HashSet<LoadModel> pointLoads { set { _pointLoads = value; } }
        public HashSet<LoadModelEx> distributedLoads { set { _distributedLoads = value; } }
        public HashSet<ConstraintModel> supports { set { _supports = value; } }
        public bool applyBeamWeight { set { _applyBeamWeight = value; } }
        public limits_model limits { set { _limits = value; } }
        [Obsolete]
        public Dictionary<String, unit_info> preferredUnits { set { _preferredUnits = value; } }
        public report_formatting? format { set { _format = value; } }
        
        public partial class LoadModelEqualityComparer : IEqualityComparer<IThingOnABeam>
        {
        }
    }
}

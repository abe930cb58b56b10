using System;
using System.Collections.Generic;
using jalrofen.numerics;

namespace ixsavo.model.design
{
    class PersistedCrossSectionModel : PersistedModel
    {
        public const string currentVersion = "1.1";
        private string _version;
        private string _id;
        private string _revision;
        private string _previous;
        private long _createdOn;
        private long _updatedOn;
        private bool _isDeleted;
        private string _renderHint;
        private double[][][] _paths;
        private Dictionary<String, unit_info> _unitHints;
        public string version { set { _version = value; } }
        public string id { set { _id = value; } }
        public string revision { set { _revision = value; } }
        public string previous { set { _previous = value; } }
        public long createdOn { set { _createdOn = value; } }
        public long updatedOn { set { _updatedOn = value; } }
        public bool isDeleted { set { _isDeleted = value; } }
        public string renderHint { set { _renderHint = value; } }
        public double[][][] paths { set { _paths = value; } }
        public Dictionary<String, unit_info> unitHints { set { _unitHints = value; } }
    }
}

using jalrofen.config;
using jalrofen.numerics;
using jalrofen.vectors;
using ixsavo.model.design;
using ixsavo.model.plots;
using Vector = jalrofen.vectors.Vector;

namespace ixsavo.model.frame {
    internal record FrameDesignFile : PersistedModel {
        private string _version;
        private string _id;
        private string _revision;
        private string _previous;
        private long _createdOn;
        private long _updatedOn;
        private readonly frame_node[] _nodes;
        private readonly frame_connection[] _connections;
        private readonly report_formatting? _format;

        public string version { set { _version = value; } }
        public string id { set { _id = value; } }
        public string revision { set { _revision = value; } }
        public string previous { set { _previous = value; } }
        public long createdOn { set { _createdOn = value; } }
        public long updatedOn { set { _updatedOn = value; } }

        public frame_node[] nodes { init { _nodes = value; } }
        public frame_connection[] connections { init { _connections = value; } }
        public report_formatting? format { init { _format = value; } }
        public FrameDesignFile() : base() { }
    }
}

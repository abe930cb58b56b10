/*
 * Holds one saved frame design as a persisted record. The bookkeeping fields (version, id,
 * revision, previous, created and updated times, deleted flag) stay settable. The nodes,
 * connections and report format are init-only, so they are fixed once the record is built.
 * Connections refer to their end nodes through their nodeA and nodeB strings rather than holding
 * the nodes themselves.
 */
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
        private bool _isDeleted;
        private readonly frame_node[] _nodes;
        private readonly frame_connection[] _connections;
        private readonly report_formatting? _format;

        public string version { get { return _version; } set { _version = value; } }
        public string id { get { return _id; } set { _id = value; } }
        public string revision { get { return _revision; } set { _revision = value; } }
        public string previous { get { return _previous; } set { _previous = value; } }
        public long createdOn { get { return _createdOn; } set { _createdOn = value; } }
        public long updatedOn { get { return _updatedOn; } set { _updatedOn = value; } }
        public bool isDeleted { get { return _isDeleted; } set { _isDeleted = value; } }

        /// <summary>
        /// Record equality compares these arrays by reference, so two files with equal nodes stored
        /// in different arrays are not equal.
        /// </summary>
        public frame_node[] nodes { get { return _nodes; } init { _nodes = value; } }
        public frame_connection[] connections { get { return _connections; } init { _connections = value; } }
        public report_formatting? format { get { return _format; } init { _format = value; } }
        public FrameDesignFile() : base() { }
    }
}

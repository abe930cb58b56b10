/*
 * Holds a cross-section record as it is stored: the same bookkeeping fields as a design file
 * (version, id, revision, previous, created and updated times, deleted flag), plus a render hint,
 * a three-level jagged array of numbers and unit hints. Calling save() passes the whole object to
 * the shared section file store.
 */
using System;
using System.Collections.Generic;
using jalrofen.numerics;

namespace ixsavo.model.design
{
    class PersistedCrossSectionModel : PersistedModel
    {
        /// <summary>
        /// A constant on the type, separate from the per-instance version property; nothing in this
        /// class copies one into the other.
        /// </summary>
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
        public string version { get { return _version; } set { _version = value; } }
        public string id { get { return _id; } set { _id = value; } }
        public string revision { get { return _revision; } set { _revision = value; } }
        public string previous { get { return _previous; } set { _previous = value; } }
        public long createdOn { get { return _createdOn; } set { _createdOn = value; } }
        public long updatedOn { get { return _updatedOn; } set { _updatedOn = value; } }
        public bool isDeleted { get { return _isDeleted; } set { _isDeleted = value; } }
        public string renderHint { get { return _renderHint; } set { _renderHint = value; } }
        public double[][][] paths { get { return _paths; } set { _paths = value; } }
        /// <summary>
        /// Set-only, so code can store unit hints here but this class gives no way to read them
        /// back.
        /// </summary>
        public Dictionary<String, unit_info> unitHints { set { _unitHints = value; } }
        /// <summary>
        /// Goes through the default persistence service each time, so it needs that service to be
        /// set up first.
        /// </summary>
        public void save() => jalrofen.app.PersistenceService.Default.SectionFileIO.save(this);
    }
}

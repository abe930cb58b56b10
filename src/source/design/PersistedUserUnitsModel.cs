/*
 * Holds the units a design is shown in as a stored record. It carries identity and revision links,
 * creation and update times and a deletion flag, and saves itself through the user-units file IO
 * of the app's default persistence service.
 */
using System;
using System.Collections.Generic;
using jalrofen.numerics;

namespace ixsavo.model.design
{
    // The units a design is shown in, stored beside the design under its id.
    class PersistedUserUnitsModel : PersistedModel
    {
        private string _version;
        private string _id;
        private string _revision;
        private string _previous;
        private long _createdOn;
        private long _updatedOn;
        private bool _isDeleted;
        /// <summary>
        /// Keyed by string; nothing here initializes it, so it stays null until assigned.
        /// </summary>
        private Dictionary<String, unit_info> _units;
        public string version { get { return _version; } set { _version = value; } }
        public string id { get { return _id; } set { _id = value; } }
        public string revision { get { return _revision; } set { _revision = value; } }
        public string previous { get { return _previous; } set { _previous = value; } }
        public long createdOn { get { return _createdOn; } set { _createdOn = value; } }
        public long updatedOn { get { return _updatedOn; } set { _updatedOn = value; } }
        public bool isDeleted { get { return _isDeleted; } set { _isDeleted = value; } }
        public Dictionary<String, unit_info> units { get { return _units; } set { _units = value; } }
        /// <summary>
        /// Goes through the user-units file IO, not the model file IO that designs are saved with.
        /// </summary>
        public void save() => jalrofen.app.PersistenceService.Default.UserUnitsFileIO.save(this);
    }
}

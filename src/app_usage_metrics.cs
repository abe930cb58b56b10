/*
 * Holds one persisted record of app usage: storage identity and revision fields, creation and
 * update times, a deleted flag, the last app version a review was asked for and a count of app
 * loads, each behind a plain get/set property.
 */
using jalrofen.app;
using ixsavo.model;

namespace jalrofen.services
{
    /// <summary>
    /// As a struct, assigning or passing an instance copies every field, so setting a property on a
    /// copy leaves the original unchanged.
    /// </summary>
    public struct app_usage_metrics : PersistedModel
    {
        public const string currentVersion = "1.0";

        private string _version;
        private string _id;
        private string _revision;
        private string _previous;
        private long _createdOn;
        private long _updatedOn;
        private bool _isDeleted;
        private string _lastVersionAskedForReview;
        private int _appLoadedTimes;

        public string version { get => _version; set { _version = value; } }

        public string id { get => _id; set { _id = value; } }

        public string revision { get => _revision; set { _revision = value; } }

        public string previous { get => _previous; set { _previous = value; } }

        public long createdOn { get => _createdOn; set { _createdOn = value; } }

        public long updatedOn { get => _updatedOn; set { _updatedOn = value; } }

        public bool isDeleted { get => _isDeleted; set { _isDeleted = value; } }

        public string lastVersionAskedForReview { get => _lastVersionAskedForReview; set { _lastVersionAskedForReview = value; } }

        public int appLoadedTimes { get => _appLoadedTimes; set { _appLoadedTimes = value; } }
    }
}

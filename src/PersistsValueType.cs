using jalrofen.app;
using ixsavo.model;

namespace jalrofen.services
{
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

        public string version { set { } }

        public string id { set { } }

        public string revision { set { } }

        public string previous { set { } }

        public long createdOn { set { } }

        public long updatedOn { set { } }

        public bool isDeleted { set { } }

        public string lastVersionAskedForReview { set { } }

        public int appLoadedTimes { set { } }
    }
}

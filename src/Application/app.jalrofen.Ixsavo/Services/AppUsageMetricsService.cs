/*
 * Keeps one usage record per install, holding the launch count and the version last asked for a
 * review. The service loads it from the app_usage_metrics collection and rewrites it after each
 * change. load must run before record or metrics, because until then metrics is null. Each record
 * call applies the caller's change, stamps the time, advances the revision and stores the whole
 * record.
 */
using System;


using jalrofen.app;
using jalrofen.utils;
using jalrofen.system;

namespace jalrofen.services
{
    // jalrofen.ixsavo stands before the global ixsavo in this namespace: ixsavo names the global one here.
    using ixsavo = global::ixsavo;

    /// <summary>
    /// The new members hide PersistedModel's members of the same names, so code that sees this
    /// object as the base type reads the base's values, not these fields.
    /// </summary>
    class AppUsageMetrics : ixsavo.model.PersistedModel
    {
        public new const string currentVersion = "1.0";

        string _version;
        string _id;
        string _revision;
        string _previous;
        long _createdOn;
        long _updatedOn;
        bool _isDeleted;
        string _lastVersionAskedForReview;
        int _appLoadedTimes;

        public new string version { get => _version; set => _version = value; }
        public new string id { get => _id; set => _id = value; }
        public new string revision { get => _revision; set => _revision = value; }
        public new string previous { get => _previous; set => _previous = value; }
        public new long createdOn { get => _createdOn; set => _createdOn = value; }
        public new long updatedOn { get => _updatedOn; set => _updatedOn = value; }
        public new bool isDeleted { get => _isDeleted; set => _isDeleted = value; }
        public string lastVersionAskedForReview { get => _lastVersionAskedForReview; set => _lastVersionAskedForReview = value; }
        public int appLoadedTimes { get => _appLoadedTimes; set => _appLoadedTimes = value; }
    }

    class AppUsageMetricsService
    {
        static public AppUsageMetricsService Current { get; } = new AppUsageMetricsService();

        const string collection = "app_usage_metrics";

        public PersistenceService persistenceService = PersistenceService.Default;

        AppUsageMetrics _metrics;
        public AppUsageMetrics metrics { get => _metrics; private set => _metrics = value; }

        public void load(user_context userContext)
        {
            // The record is keyed by the install id. When nothing is stored, it starts fresh with
            // that id, the current version and a creation time, with revision and previous left
            // null.
            metrics = persistenceService.loadObject<AppUsageMetrics>(userContext, collection, userContext.installId, null)
                ?? new AppUsageMetrics { id = userContext.installId, version = AppUsageMetrics.currentVersion, createdOn = App.timestamp };
        }

        public void record(user_context userContext, Func<AppUsageMetrics, AppUsageMetrics> transaction)
        {
            metrics = transaction(metrics);
            metrics.updatedOn = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            // TryParse leaves 0 for a null or non-numeric revision. A first record therefore
            // stores revision "1" with previous null, and revision "4" becomes previous "4" and
            // revision "5".
            int.TryParse(metrics.revision, out int revision);
            metrics.previous = metrics.revision;
            metrics.revision = (revision + 1).ToString();
            persistenceService.storeObject(userContext, collection, metrics, false, true);
        }
    }
}

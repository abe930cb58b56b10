namespace ixsavo.model
{
    /// <summary>
    /// An object the persistence service stores: keyed on its id, written as revisions that chain to the previous one.
    /// </summary>
    interface PersistedModel
    {
        string version { get; }
        string id { get; }
        string revision { get; }
        string previous { get; }
        long createdOn { get; }
        long updatedOn { get; }
        bool isDeleted { get; }
    }
}

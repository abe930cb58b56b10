namespace ixsavo.model
{
    /// <summary>
    /// An object the persistence service stores: keyed on its id, written as revisions that chain to the previous one.
    /// </summary>
    interface PersistedModel
    {
        string version { get; set; }
        string id { get; set; }
        string revision { get; set; }
        string previous { get; set; }
        long createdOn { get; set; }
        long updatedOn { get; set; }
        bool isDeleted { get; set; }

        // Whether the store writes it gzip-compressed.
        bool compressed => false;
    }
}

namespace ixsavo.model
{
    // A document kept by the PersistenceService: keyed on its id, with a revision per write and the revision it came from.
    interface PersistedModel
    {
        string version { get; set; }
        string id { get; set; }
        string revision { get; set; }
        string previous { get; set; }
        long createdOn { get; set; }
        long updatedOn { get; set; }

        // Whether the store writes the document gzip-compressed.
        bool compressed => false;
    }
}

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
        // The id the store keys it on.
        string _Id => id;

        // Whether the store writes it gzip-compressed.
        bool compressed => false;

        // The collection the store keeps it in (null for a kind it keeps in none).
        string collection => this switch {
            global::ixsavo.model.design.BeamAnalysisModel => jalrofen.core.app.AppPersistenceService.designCollection,
            global::ixsavo.model.design.PersistedCrossSectionModel => jalrofen.core.app.AppPersistenceService.sectionCollection,
            global::ixsavo.model.design.PersistedUserUnitsModel => jalrofen.core.app.AppPersistenceService.userUnitsCollection,
            _ => null
        };

        // The newest revision known of it, as (id, revision): itself as last written.
        (string, string) latest => (id, revision);
    }
}

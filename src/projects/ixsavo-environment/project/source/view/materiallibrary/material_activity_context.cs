/*
 * Design and material ids for a material library activity, with the persistence service and a
 * subject made at construction.
 */
namespace ixsavo.view.materiallibrary
{
    internal struct material_activity_context
    {
        public (string, string) designId { get; set; }
        public string materialId { get; set; }

        public jalrofen.app.PersistenceService persistenceService { get; }
        public MaterialLibrarySubject subject { get; }

        /// <summary>
        /// A default struct leaves persistenceService and subject null; only this constructor sets
        /// them, and each call makes a new subject.
        /// </summary>
        public material_activity_context(jalrofen.app.PersistenceService persistenceService)
        {
            this.persistenceService = persistenceService;
            this.subject = new MaterialLibrarySubject();
        }
    }
}

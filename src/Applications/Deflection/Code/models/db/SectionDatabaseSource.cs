/*
 * Wraps one public Category string, with no validation or default.
 */
namespace beamer.model.db
{
    class SectionDatabaseSource
    {
        public string Category;
    }
}

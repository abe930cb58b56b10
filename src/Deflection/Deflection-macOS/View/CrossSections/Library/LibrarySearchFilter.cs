/*
 * Holds a library search's settings as plain get/set properties with no checks: the query, the
 * sort direction, the sort and display columns and the selected shape id. As a struct it is copied
 * on assignment, so a stored filter keeps its values when the original changes. A default instance
 * has null strings and increasing set to false.
 */
namespace ixsavo.view.crosssections.library
{
    internal struct library_search_filter
    {
        public string query
        {
            get { return filterQuery; }
            set
            {
                filterQuery = value;
            }
        }
        public bool increasing
        {
            get { return increasingFilter; }
            set
            {
                increasingFilter = value;
            }
        }
        public string sortColumn
        {
            get { return sortColumnValue; }
            set
            {
                sortColumnValue = value;
            }
        }
        public string displayColumn
        {
            get { return displayColumnValue; }
            set
            {
                displayColumnValue = value;
            }
        }
        public string selectedShapeId
        {
            get { return selectedShapeIdValue; }
            set
            {
                selectedShapeIdValue = value;
            }
        }

        private string filterQuery;
        private bool increasingFilter;
        private string sortColumnValue;
        private string displayColumnValue;
        private string selectedShapeIdValue;
    }
}

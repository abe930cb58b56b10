namespace ixsavo.view.crosssections.library
{
    internal struct library_search_filter
    {
        public string query
        {
            set
            {
                filterQuery = value;
            }
        }
        public bool increasing
        {
            set
            {
                increasingFilter = value;
            }
        }
        public string sortColumn
        {
            set
            {
                sortColumnValue = value;
            }
        }
        public string displayColumn
        {
            set
            {
                displayColumnValue = value;
            }
        }
        public string selectedShapeId
        {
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

namespace ixsavo.view.materiallibrary
{
    internal struct material_activity_context
    {
        public (string, string) designId { get; set; }
        public string materialId { get; set; }
    }
}

namespace ixsavo.view.materiallibrary {
    /**
     * The specific material to describe. Mostly corresponds to material_type, but can apply
     * sub-targeting within this if needed.
     */
    class MaterialModelView {
        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        public string materialTitle = "";
        public bool isCustomValue;
    }
}

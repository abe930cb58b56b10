namespace ixsavo.view
{
    /// <summary>The colours and style states the design screen's panels name (LoadPanel, LimitsCard import it).</summary>
    static class ColorSpecification
    {
        /// <summary>The style state of a view as it normally stands (not selected, not disabled).</summary>
        public const int StateNormal = 0;
    }
}

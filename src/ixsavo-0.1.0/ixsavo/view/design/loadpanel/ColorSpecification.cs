namespace ixsavo.view
{
    /// <summary>The colours the design screen's panels name (LoadPanel, LimitsCard import it; nothing from it is used yet).</summary>
    static class ColorSpecification
    {
    }
}

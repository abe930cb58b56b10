namespace ixsavo.view.render
{
    // The colour constants the load views name (using alias).
    internal static class ColorConstants
    {
    }
}

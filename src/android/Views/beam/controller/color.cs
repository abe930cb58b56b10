namespace ixsavo.app
{
    // The app's colour helpers, named (using static) by the beam label services.
    internal static class color
    {
    }
}

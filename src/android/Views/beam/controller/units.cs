namespace ixsavo.app
{
    // The app's unit helpers, named (using static) by the beam view utilities.
    internal static class units
    {
    }
}

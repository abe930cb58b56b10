namespace ixsavo.app
{
    // The app's event helpers, named (using static) by the beam controllers.
    internal static class Events
    {
    }
}

namespace ixsavo.app
{
    // The app's file protection helpers, named (using static) by the label view factory.
    internal static class FileProtectionUtils
    {
    }
}

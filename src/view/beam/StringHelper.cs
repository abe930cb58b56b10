namespace Belvotor.Helpers
{
    // String helpers the beam view names (using static).
    internal static class StringHelper
    {
    }
}

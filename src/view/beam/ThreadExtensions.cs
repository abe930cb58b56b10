namespace Belvotor.Thread
{
    // Thread helpers the beam view files name (using static).
    internal static class ThreadExtensions
    {
    }
}

namespace ixsavo.model.ixsavo.physics
{
    // The calculation helpers the beam length view names (using static).
    internal static class AbstractCalculation
    {
    }
}

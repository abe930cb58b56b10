namespace ixsavo.view.design.ruler
{
    /// <summary>What a ruler label shows: a length (measured from the span's far end) or a position along the beam.</summary>
    enum unit_dimension
    {
        length,
        position
    }
}

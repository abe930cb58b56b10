/*
 * Kinds of marker: magnitudes, positions, beam anchor, load or support.
 */
namespace ixsavo.view.beam
{
    enum MarkerType
    {
        None,
        Magnitude1,
        Magnitude2,
        Position1,
        Position2,
        PositionZ,
        BEAM_ANCHOR,
        LOAD_OR_SUPPORT
    }
}

/*
 * The two ends an axial_offset's value can be measured from.
 */
namespace ixsavo.view.beam.loads
{
    enum axial_orientation
    {
        from_start,
        from_end
    }
}

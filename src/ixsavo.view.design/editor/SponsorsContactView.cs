using jalrofen.view;

namespace ixsavo.view.components
{
    /// <summary>
    ///     The sponsors' contact placement on the design screen.
    /// </summary>
    internal class SponsorsContactView : APortableView
    {
    }
}

using jalrofen.drawing;
using jalrofen.view;
using ixsavo.view.crosssections.library;

namespace jalrofen.core.config
{
    /// <summary>A colour for each state of an item: passive, under the pointer (hover) and selected.</summary>
    struct one_or_many
    {
        public color hover, passive, selected;
    }
}

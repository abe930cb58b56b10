/*
 * Adds to a bindable, selectable label whether its value may be edited.
 */
using jalrofen.numerics;
using jalrofen.vectors;
using ixsavo.view.numpad;

namespace ixsavo.view.beam
{
    interface IBeamViewLabelController : IBindableLabelController, ISelectableController
    {
        bool allowEditing { get; }
    }
}

/*
 * Binds a label to a model value: writeToModel stores a value, which may be null, with its units.
 * readFromModel gives back numpad state.
 */
using beamer.persist;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.vectors;
using jalrofen.view;
using ixsavo.view.numpad;
using System.Runtime.CompilerServices;

namespace ixsavo.view.beam
{
    interface IBindableLabelController
    {
        value_with_units MarkerValue { get; set; }
        void invalidate();
        Label Label { get; }
        void writeToModel(double? value, unit_info units);
        NumpadState readFromModel();
    }
}

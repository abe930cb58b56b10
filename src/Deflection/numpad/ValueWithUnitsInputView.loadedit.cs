using System;
using jalrofen.numerics;

namespace ixsavo.view.design.numpad
{
    // What the load editor (LoadEditView) wires and sets on its inputs.
    partial class ValueWithUnitsInputView
    {
        /// <summary>Called when a value is about to be written from the numpad (before onValueChanged).</summary>
        public Action onValueChanging { get; set; }

        /// <summary>Whether the user may edit the value (a read-only input is not).</summary>
        public override bool enabled { get => !_isReadOnly; set => _isReadOnly = !value; }

        /// <summary>The calculated reaction a support's input shows in place of a value of its own.</summary>
        public value_with_units? backgroundReaction { set => setValue(value); }
    }
}

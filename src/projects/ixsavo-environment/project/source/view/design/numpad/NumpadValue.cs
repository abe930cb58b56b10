using System;
using jalrofen.numerics;

namespace ixsavo.view.design.numpad
{
    /// <summary>The value a numpad session edits: the text typed, the default taken when it is left empty, the number read from the text (if any), the text the label shows, and how to format a value for the placeholder.</summary>
    record NumpadValue(string value, string defaultValue, NumericValue? maybeValue, string formattedValue, Func<double, string> formatPlaceholderFromValue);
}

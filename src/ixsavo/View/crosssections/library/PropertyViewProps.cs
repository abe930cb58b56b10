using System;
using System.Collections.Generic;
using jalrofen.app;
using jalrofen.drawing;

namespace ixsavo.view.crosssections.library
{
    /// <summary>What a property view shows: a property of a binding, in a column of a width, aligned.</summary>
    readonly record struct PropertyViewProps(CrossSectionModelBinding binding, property_description description, double width, object units, HorizontalAlignment alignment);
}

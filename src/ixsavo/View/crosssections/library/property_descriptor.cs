using System;
using System.Collections.Generic;
using beamer.crosssection.info;
using beamer.model.db;
using jalrofen.app;
using jalrofen.numerics;

namespace ixsavo.view.crosssections.library
{
    /// <summary>A summary property and the table property it reads for an unturned section (a quarter turn reads the other axis).</summary>
    readonly record struct property_descriptor(shape_property_key descriptor, string name, shape_property_key column, shape_property_key turnedColumn, MeasurementType type);
}

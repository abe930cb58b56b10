using System;
using System.Collections.Generic;
using beamer.crosssection.info;
using jalrofen.app;

namespace ixsavo.view.crosssections.library
{
    /// <summary>A property as the summary shows it: its name, and its value as text in the user's units.</summary>
    readonly record struct property_description(property_descriptor descriptor, string name, string text);
}

/*
 * Builds a summary row for a key: its descriptor, the descriptor's name and the value text.
 */
using System;
using System.Collections.Generic;
using beamer.crosssection.info;
using beamer.model.db;
using jalrofen.numerics;

namespace ixsavo.view.crosssections.library
{
    /// <summary>Finds the summary's items: each property's description with its value.</summary>
    class SummaryItemsFinder
    {
        readonly CrossSectionModelBinding binding;
        public SummaryItemsFinder(CrossSectionModelBinding binding) => this.binding = binding;
        /// <summary>
        /// The model argument supplies the text, which is "–" when there is no value.
        /// </summary>
        public property_description generatePropDescription(CrossSectionModelBinding model, shape_property_key key) { var d = key.getDescriptor(); return new property_description(d, d.name, model.text(d)); }
    }
}

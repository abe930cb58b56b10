/*
 * A U-channel design built as a C-channel section: web depth is the total height, and the same
 * flange width and thickness go to top and bottom. Unset dimensions take the U-shape working
 * values.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using jalrofen.app;
using jalrofen.numerics;
using beamer.model.crosssection;

namespace ixsavo.model.design
{
    class UShape : FlangedBeamModel<UShape>
    {
        public UShape(string modelId) : base(modelId) { }

        protected override CrossSectionShapeModel section() => new CChannelCrossSectionModel { totalHeight = m(webDepth), middleSectionThickness = m(webThickness),
            topSectionLength = m(flangeWidth), topSectionThickness = m(flangeThickness), bottomSectionLength = m(flangeWidth), bottomSectionThickness = m(flangeThickness) };

        protected override (double, double, double, double) workingOf(section_preferences w) =>
            (w.ushape_workingFlangeWidth, w.ushape_workingFlangeThickness, w.ushape_workingWebDepth, w.ushape_workingWebThickness);
    }
}

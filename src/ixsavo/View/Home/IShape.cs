/*
 * An I-beam design: web depth is the total height, and the one flange width and thickness go to
 * both top and bottom, so the section is symmetric. Unset dimensions take the I-shape working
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
    class IShape : FlangedBeamModel<IShape>
    {
        public IShape(string modelId) : base(modelId) { }

        protected override CrossSectionShapeModel section() => new IBeamCrossSectionModel { totalHeight = m(webDepth), middleSectionThickness = m(webThickness),
            topSectionLength = m(flangeWidth), topSectionThickness = m(flangeThickness), bottomSectionLength = m(flangeWidth), bottomSectionThickness = m(flangeThickness) };

        protected override (double, double, double, double) workingOf(section_preferences w) =>
            (w.ishape_workingFlangeWidth, w.ishape_workingFlangeThickness, w.ishape_workingWebDepth, w.ishape_workingWebThickness);
    }
}

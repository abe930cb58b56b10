/*
 * A T-beam design: web depth and thickness give the total height and middle section, and the one
 * flange becomes the top section only. Unset dimensions take the T-beam working values.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using jalrofen.app;
using jalrofen.numerics;
using beamer.model.crosssection;

namespace ixsavo.model.design
{
    class TBeam : FlangedBeamModel<TBeam>
    {
        public TBeam(string modelId) : base(modelId) { }

        protected override CrossSectionShapeModel section() => new TBeamCrossSectionModel { totalHeight = m(webDepth), middleSectionThickness = m(webThickness),
            topSectionLength = m(flangeWidth), topSectionThickness = m(flangeThickness) };

        protected override (double, double, double, double) workingOf(section_preferences w) =>
            (w.tbeam_workingFlangeWidth, w.tbeam_workingFlangeThickness, w.tbeam_workingWebDepth, w.tbeam_workingWebThickness);
    }
}

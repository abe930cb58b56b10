/*
 * Holds the starting dimensions for each section template, seeded by the constructor from the
 * design library's C-channel, I-beam, T-beam and round-pipe templates. The flanged models read
 * four fields per shape through workingOf, and CircularBeam reads the two circle fields.
 */
using System.Collections.Generic;
using System.Linq;
using beamer.model.crosssection;
using beamer.model.db;

namespace jalrofen.app
{
    // The dimensions (m) the section templates start from: the ones the user last worked with for each shape.
    internal class section_preferences
    {
        /// <summary>
        /// Each flanged shape maps from its template as follows: flange width is the top section
        /// length, flange thickness is the top section thickness, web depth is the total height,
        /// and web thickness is the middle section thickness.
        /// </summary>
        public double ushape_workingFlangeWidth;
        public double ushape_workingFlangeThickness;
        public double ushape_workingWebDepth;
        public double ushape_workingWebThickness;
        public double ishape_workingFlangeWidth;
        public double ishape_workingFlangeThickness;
        public double ishape_workingWebDepth;
        public double ishape_workingWebThickness;
        public double tbeam_workingFlangeWidth;
        public double tbeam_workingFlangeThickness;
        public double tbeam_workingWebDepth;
        public double tbeam_workingWebThickness;
        public double circle_workingOuterDiameter;
        public double circle_workingWallThickness;

        // The working dimensions start as the section templates' own.
        public section_preferences()
        {
            // The cast requires the library to return a C-channel model for this type, or it
            // throws InvalidCastException. A null template makes the next line throw
            // NullReferenceException.
            var u = (CChannelCrossSectionModel)design_library.try_get_cross_section_template(SectionTypes.c_channel);
            (ushape_workingFlangeWidth, ushape_workingFlangeThickness, ushape_workingWebDepth, ushape_workingWebThickness) = (u.topSectionLength.value, u.topSectionThickness.value, u.totalHeight.value, u.middleSectionThickness.value);
            var i = (IBeamCrossSectionModel)design_library.try_get_cross_section_template(SectionTypes.i_beam);
            (ishape_workingFlangeWidth, ishape_workingFlangeThickness, ishape_workingWebDepth, ishape_workingWebThickness) = (i.topSectionLength.value, i.topSectionThickness.value, i.totalHeight.value, i.middleSectionThickness.value);
            var t = (TBeamCrossSectionModel)design_library.try_get_cross_section_template(SectionTypes.t_beam);
            (tbeam_workingFlangeWidth, tbeam_workingFlangeThickness, tbeam_workingWebDepth, tbeam_workingWebThickness) = (t.topSectionLength.value, t.topSectionThickness.value, t.totalHeight.value, t.middleSectionThickness.value);
            // The pipe template stores diameters, so the wall thickness is half their difference:
            // an outer diameter of 0.2 and an inner of 0.18 give 0.01.
            var c = (RoundPipeCrossSectionModel)design_library.try_get_cross_section_template(SectionTypes.round_pipe);
            (circle_workingOuterDiameter, circle_workingWallThickness) = (c.outerDiameter.value, (c.outerDiameter.value - c.innerDiameter.value) / 2);
        }
    }
}

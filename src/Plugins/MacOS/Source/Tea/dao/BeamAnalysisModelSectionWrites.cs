using System.Linq;
using jalrofen.config;
using jalrofen.numerics;

namespace ixsavo.model.design
{
    // What CrossSectionModelHelper writes into a design's section (a design file keeps it).
    static class BeamAnalysisModelSectionWrites
    {
        extension(BeamAnalysisModel design)
        {
            /// <summary>The design takes a stored section turned by rotation: a reference to its file and the properties of its outline.</summary>
            public void writeCrossSection(PersistedCrossSectionModel crossSection, int rotation, LightweightUserUnitsFacade userUnits)
            {
                if (!(design is BeamAnalysisFile file) || crossSection == null) return;
                var section = new geometry_model {
                    renderHint = crossSection.renderHint,
                    reference = new cross_section_reference { id = crossSection.id, revision = crossSection.revision, rotation = rotation },
                };
                var props = beamer.util.CrossSectionHelper.getCrossSectionPropertyResultsFromModelBasic(section, rotation, userUnits);
                file.crossSection = section with {
                    momentOfInertia = new value_with_units(props.total.Ix, MeasurementType.MomentOfInertia),
                    area = new value_with_units(props.area_props.area, MeasurementType.Area),
                };
            }

            /// <summary>The design takes a section of its own drawn from a shape model: the outline is stored as the design's section file.</summary>
            public void setCrossSection(beamer.model.crosssection.CrossSectionShapeModel shape)
            {
                if (design is BeamAnalysisFile file) design.getAndSetCrossSection(shape, file.getRotationDegreesClockwiseIntValue(), null);
            }

            /// <summary>As setCrossSection, turned by rotation; the section the design now has (null when it keeps none).</summary>
            public geometry_model getAndSetCrossSection(beamer.model.crosssection.CrossSectionShapeModel shape, int rotation, LightweightUserUnitsFacade userUnits)
            {
                if (!(design is BeamAnalysisFile file) || shape == null) return null;
                var last = jalrofen.app.PersistenceService.Default.SectionFileIO.get(file.id); // the revision this one follows
                var section = new PersistedCrossSectionModel {
                    version = PersistedCrossSectionModel.currentVersion,
                    id = file.id,
                    revision = last.hasOption ? last.option.revision : null,
                    renderHint = shape.renderHint,
                    paths = shape.getPaths().Select(path => path.Select(p => new[] { p.X, p.Y }).ToArray()).ToArray(),
                };
                section.save();
                design.writeCrossSection(section, rotation, userUnits);
                return file.crossSection;
            }

            /// <summary>The user's own moment of inertia: the section is the design's own from now on (no section file behind it).</summary>
            public void writeCustomMomentOfInertia(value_with_units value)
            {
                if (design is BeamAnalysisFile file) file.crossSection = (file.crossSection ?? new geometry_model()) with { momentOfInertia = value, reference = null };
            }

            /// <summary>The user's own area: the section is the design's own from now on (no section file behind it).</summary>
            public void writeCustomArea(value_with_units value)
            {
                if (design is BeamAnalysisFile file) file.crossSection = (file.crossSection ?? new geometry_model()) with { area = value, reference = null };
            }
        }

        extension(IBeamSetupModel design)
        {
            /// <summary>The design takes a section with its computed properties (moment of inertia and area).</summary>
            public void writeCrossSectionAndProps(geometry_model crossSection, beamer.model.calculation.computed_shape_property_results props)
            {
                if (design is BeamAnalysisFile file) file.crossSection = crossSection with {
                    momentOfInertia = new value_with_units(props.total.Ix, MeasurementType.MomentOfInertia),
                    area = new value_with_units(props.area_props.area, MeasurementType.Area),
                };
            }
        }
    }
}

using System;
using System.Linq;
using beamer.crosssection;
using jalrofen.numerics;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.plots;
using ixsavo.model.solver;

namespace ixsavo.view.design.controller
{
    partial class diagrams_update
    {
        /// <summary>The design calculated: its section and material give the section's stresses.</summary>
        public BeamAnalysisFile design;

        /// <summary>The same calculation read at another place of the ruler (its section stresses worked out anew).</summary>
        public diagrams_update atRuler(ruler_results rulerResults) => new diagrams_update { beamLength = beamLength, notation = notation, userUnits = userUnits, flipMoment = flipMoment, results = results, rulerResults = rulerResults, design = design };
    }

    partial class internal_stress_vectors
    {
        /// <summary>
        /// The section's stresses over its height (with a section outline to work them from): at the ruler the larger and the
        /// smaller of both sides' stresses, the envelopes under the largest moment each way and the largest shear, and the
        /// material's strengths (bending: tension, then compression negative; shear).
        /// </summary>
        void addSectionStresses(results_summary? summary, BeamAnalysisFile design, horizontal_pointer_results? pointer)
        {
            var section = multipliersOf(design);
            if (section == null || summary is not results_summary s) return;
            var heights = new NumericVector(section.y);
            plot_model profile(double[] m, double a, double b, Func<double, double, double> pick) =>
                new plot_model { x = heights, y = new NumericVector(m.Select(v => pick(v * a, v * b)).ToArray()), measurementType = MeasurementType.Pressure };
            this.max_internal_stress_vertical_plots = new max_internal_stress_vertical_plots
            {
                crossSectionNormalStressProfilePos = profile(section.normal, s.maxMoment.value, s.maxMoment.value, Math.Max),
                crossSectionNormalStressProfileNeg = profile(section.normal, s.minMoment.value, s.minMoment.value, Math.Max),
                crossSectionShearStressProfile = profile(section.shear, s.maxAbsShear.value, s.maxAbsShear.value, Math.Max),
            };
            if (pointer is horizontal_pointer_results p)
                this.internal_stress_vertical_plots = new internal_stress_vertical_plots
                {
                    max_normal_stress = profile(section.normal, p.moment, p.momentLeft, Math.Max),
                    min_normal_stress = profile(section.normal, p.moment, p.momentLeft, Math.Min),
                    max_shear_stress = profile(section.shear, p.shear, p.shearLeft, Math.Max),
                    min_shear_stress = profile(section.shear, p.shear, p.shearLeft, Math.Min),
                };
            var material = design.material;
            double? tension = (material?.bendingStrength ?? material?.yieldStrength)?.value, compression = material?.negativeBendingStrength?.value ?? tension;
            this.limit_plot_vectors = new limit_plot_vectors
            {
                bendingStrength = tension > 0 ? new NumericVector(tension.Value, -compression.Value) : null,
                shearStrength = material?.shearStrength?.value > 0 ? new NumericVector(material.shearStrength.Value.value) : null,
            };
        }

        /// <summary>The stress multipliers of the design's section: from the outline of its own section file, else of its library section; none without either.</summary>
        static stress_profile_multipliers multipliersOf(BeamAnalysisFile design)
        {
            var id = design?.crossSection?.reference?.id;
            var stored = id == null ? null : jalrofen.app.PersistenceService.Default?.SectionFileIO.get(id);
            var paths = stored != null && stored.hasOption && stored.option.paths?.Length > 0
                ? stored.option.paths.Select(path => path.Select(q => new jalrofen.drawing.point(q[0], q[1])).ToArray()).ToArray()
                : ixsavo.view.design.editor.diagram_limit_checks.section(design) is beamer.crosssection.info.ShapeInfo info ? shapeModel(info)?.getPaths() : null;
            return paths == null ? null : InternalStressProfileMultipliers.calculate(paths, design.getRotationDegreesClockwiseIntValue());
        }

        static beamer.model.crosssection.CrossSectionShapeModel shapeModel(beamer.crosssection.info.ShapeInfo info)
        {
            try { return beamer.util.CrossSectionHelper.shapeModelFor(info); } catch (ArgumentException) { return null; }
        }
    }
}

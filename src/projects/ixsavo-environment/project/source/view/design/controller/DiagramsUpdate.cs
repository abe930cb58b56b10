using jalrofen.app;
using jalrofen.config;
using jalrofen.numerics;
using ixsavo.model;
using ixsavo.model.calculation;
using ixsavo.model.design.loads;
using ixsavo.model.equations;
using ixsavo.model.plots;
using ixsavo.model.solver;
using ixsavo.view.design.diagrams;
using System;
using System.Linq;
using ixsavo.model.design;
using beamer.crosssection;

namespace ixsavo.view.design.controller
{
    /// <summary>
    /// max_int_stress_vec is worked out on first read and then kept. Changing results, design or
    /// rulerResults after that does not refresh it. copy() shares the kept value; atRuler builds a
    /// new update with none.
    /// </summary>
    internal class diagrams_update
    {
        public value_with_units beamLength { get; set; }
        public number_display_formatting notation { get; set; }
        public LightweightUserUnitsFacade userUnits { get; set; }
        public bool flipMoment { get; set; }
        public full_results results { get; set; }
        /// <summary>
        /// rulerResults.horizontal feeds the section stress profiles at the ruler.
        /// </summary>
        public ruler_results rulerResults { get; set; }

        // What PlotViewGroupHelper draws: the places along the beam, each diagram's values there, its limit and the
        // parts beyond its limits (excess). Values in internal units. The lateral, acceleration, gravity and torsion
        // members come from another version of the program (none of them is computed here): they take the form of
        // the bending and shear members and stay empty.
        public beam_limits beam;
        /// <summary>
        /// Every Data array lines up with xAxis, one value for each place.
        /// </summary>
        public decimal[] xAxis;

        public decimal[] bendingStressData, shearData, deflectionYData, deflectionZData, slopeData;
        /// <summary>
        /// Null where there is no limit or unused capacity to draw.
        /// </summary>
        public decimal? bendingStressLimit, shearStressLimit, deflectionYUnusedCapacity, deflectionZUnusedCapacity;
        public PlotData bendingExcessNeg, bendingExcessPos, shearExcessNeg, shearExcessPos, deflectionYExcess, deflectionZExcess;

        public decimal[] lateralData, accelerationStressData, gravityStressData, torsionData;
        public decimal? lateralStressLimit, accelerationStressLimit, gravityStressLimit, torsionStressLimit;
        public PlotData lateralExcessNeg, lateralExcessPos, accelerationExcessNeg, accelerationExcessPos, gravityExcessNeg, gravityExcessPos, torsionExcessNeg, torsionExcessPos;

        // What the result pages (ChartPage and its pages) read, from the results above.
        /// <summary>The shear and moment along the beam and, where they were worked out, the section's stresses and their limits.</summary>
        public internal_stress_vectors max_int_stress_vec => field ??= internal_stress_vectors.of(this.results, this.design, this.rulerResults.horizontal);
        /// <summary>The calculation's equations, range by range.</summary>
        public equation_rules rules => new equation_rules(this.results.analysis?.flattenedEquations);
        /// <summary>The horizontal ruler's reading (null off the beam or before a calculation).</summary>
        public horizontal_pointer_results? res => this.rulerResults.horizontal;
        /// <summary>True when the update only replaced the equations' boundary conditions (the pages keep their diagrams); false after a full calculation.</summary>
        public bool equationSystemReplaced;
        /// <summary>What the diagrams draw: the calculation's results.</summary>
        public full_results diagramsModel => this.results;
        /// <summary>The loads and supports under the diagrams (null: no ruler of loads).</summary>
        public loads_ruler bottomRuler;

        /// <summary>The same update, for a diagram that takes other data under the same members (a stress diagram under the bending ones).</summary>
        public diagrams_update copy() => (diagrams_update)MemberwiseClone();

        /// <summary>
        /// Reading max_int_stress_vec here computes and keeps it if nothing has read it yet.
        /// </summary>
        public void Deconstruct(out internal_stress_vectors max_int_stress_vec, out equation_rules rules)
        {
            max_int_stress_vec = this.max_int_stress_vec;
            // Each read gives a new equation_rules around the same array.
            rules = this.rules;
        }

        /// <summary>The design calculated: its section and material give the section's stresses.</summary>
        public BeamAnalysisFile design;

        /// <summary>The same calculation read at another place of the ruler (its section stresses worked out anew).</summary>
        public diagrams_update atRuler(ruler_results rulerResults) => new diagrams_update { beamLength = beamLength, notation = notation, userUnits = userUnits, flipMoment = flipMoment, results = results, rulerResults = rulerResults, design = design };
    }

    /// <summary>
    /// Record equality compares the array by reference, so two rules are equal only when they wrap
    /// the same array.
    /// </summary>
    internal readonly record struct equation_rules((SubProblem, EquationPartition)[] equation_system);

    /// <summary>The loads and supports on the beam, where the ruler under the diagrams shows them (each at its reference position).</summary>
    internal class loads_ruler
    {
        public IThingOnABeam[] loadPositions;
    }

    /// <summary>A curve along the beam and the name of the variable it plots.</summary>
    internal class variable_plot
    {
        public string name;
        public plot_model plot;
    }

    /// <summary>
    /// The curves of the result pages: shear (SX) and moment (MX) along the beam from the calculation, and the section's
    /// stresses at the ruler, their envelopes and limits (null until they are worked out).
    /// </summary>
    internal class internal_stress_vectors
    {
        /// <summary>
        /// Both stay null when the analysis has no sampled x.
        /// </summary>
        public variable_plot max_SX, max_MX;
        public internal_stress_vertical_plots? internal_stress_vertical_plots;
        public max_internal_stress_vertical_plots? max_internal_stress_vertical_plots;
        public limit_plot_vectors? limit_plot_vectors;

        /// <summary>
        /// Never returns null. Without an analysis or without x the result is empty, with no
        /// curves, stresses or limits.
        /// </summary>
        public static internal_stress_vectors of(full_results results, ixsavo.model.design.BeamAnalysisFile design, horizontal_pointer_results? pointer)
        {
            var v = new internal_stress_vectors();
            // Section stresses are added only inside this branch, so no plots also means no stress
            // profiles or limits.
            if (results.analysis is beam_analysis_output a && a.resultantPlots.x != null)
            {
                // Shear and moment share the x of the resultant plots.
                v.max_SX = new variable_plot { name = "shear", plot = new plot_model { x = a.resultantPlots.x, y = a.resultantPlots.shear, measurementType = MeasurementType.Force } };
                v.max_MX = new variable_plot { name = "moment", plot = new plot_model { x = a.resultantPlots.x, y = a.resultantPlots.moment, measurementType = MeasurementType.Moment } };
                v.addSectionStresses(a.resultsSummary, design, pointer);
            }
            return v;
        }

        /// <summary>
        /// The section's stresses over its height (with a section outline to work them from): at the ruler the larger and the
        /// smaller of both sides' stresses, the envelopes under the largest moment each way and the largest shear, and the
        /// material's strengths (bending: tension, then compression negative; shear).
        /// </summary>
        void addSectionStresses(results_summary? summary, BeamAnalysisFile design, horizontal_pointer_results? pointer)
        {
            // The stress profiles and limits need both a section outline and a summary. Without
            // either, all three stay null.
            var section = multipliersOf(design);
            if (section == null || summary is not results_summary s) return;
            var heights = new NumericVector(section.y);
            // Scales each height's multiplier v by two stresses and keeps one of the two products
            // with pick. For example, with v = 2, a = 10 and b = -4, Max gives 20 and Min gives
            // -8. When a equals b, pick makes no difference.
            plot_model profile(double[] m, double a, double b, Func<double, double, double> pick) =>
                new plot_model { x = heights, y = new NumericVector(m.Select(v => pick(v * a, v * b)).ToArray()), measurementType = MeasurementType.Pressure };
            // Envelopes: positive normal stress under the largest moment, negative under the
            // smallest, and shear under the largest absolute shear.
            this.max_internal_stress_vertical_plots = new max_internal_stress_vertical_plots
            {
                crossSectionNormalStressProfilePos = profile(section.normal, s.maxMoment.value, s.maxMoment.value, Math.Max),
                crossSectionNormalStressProfileNeg = profile(section.normal, s.minMoment.value, s.minMoment.value, Math.Max),
                crossSectionShearStressProfile = profile(section.shear, s.maxAbsShear.value, s.maxAbsShear.value, Math.Max),
            };
            // At the ruler the value right of the point and the value left of it can differ where
            // they jump. Max and min take the larger and smaller of the two at each height. For
            // example, with v = 0.5, shear 10 and shearLeft -6, max is 5 and min is -3.
            if (pointer is horizontal_pointer_results p)
                this.internal_stress_vertical_plots = new internal_stress_vertical_plots
                {
                    max_normal_stress = profile(section.normal, p.moment, p.momentLeft, Math.Max),
                    min_normal_stress = profile(section.normal, p.moment, p.momentLeft, Math.Min),
                    max_shear_stress = profile(section.shear, p.shear, p.shearLeft, Math.Max),
                    min_shear_stress = profile(section.shear, p.shear, p.shearLeft, Math.Min),
                };
            // Tension uses bendingStrength, else yieldStrength. Compression uses
            // negativeBendingStrength, else the tension value.
            var material = design.material;
            double? tension = (material?.bendingStrength ?? material?.yieldStrength)?.value, compression = material?.negativeBendingStrength?.value ?? tension;
            // The bending limit is (tension, -compression) only when tension is above zero; a null
            // tension compares false. For example, 250 with no negative bending strength gives
            // (250, -250). Shear gets a limit only above zero too.
            this.limit_plot_vectors = new limit_plot_vectors
            {
                bendingStrength = tension > 0 ? new NumericVector(tension.Value, -compression.Value) : null,
                shearStrength = material?.shearStrength?.value > 0 ? new NumericVector(material.shearStrength.Value.value) : null,
            };
        }

        /// <summary>The stress multipliers of the design's section: from the outline of its own section file, else of its library section; none without either.</summary>
        static stress_profile_multipliers multipliersOf(BeamAnalysisFile design)
        {
            // If Default is null or has no such section, the library section is used.
            var stored = jalrofen.app.PersistenceService.Default?.getSection(design?.crossSection); // the revision the design refers to
            // A stored section with no paths counts as none. Only then is the library shape tried.
            var paths = stored?.paths?.Length > 0
                ? stored.paths.Select(path => path.Select(q => new jalrofen.drawing.point(q[0], q[1])).ToArray()).ToArray()
                : ixsavo.view.design.editor.diagram_limit_checks.section(design) is beamer.crosssection.info.ShapeInfo info ? shapeModel(info)?.getPaths() : null;
            // With no outline from either source this gives null, which addSectionStresses takes
            // as no section stresses.
            return paths == null ? null : InternalStressProfileMultipliers.calculate(paths, design.getRotationDegreesClockwiseIntValue());
        }

        static beamer.model.crosssection.CrossSectionShapeModel shapeModel(beamer.crosssection.info.ShapeInfo info)
        {
            // A shape the helper cannot model throws ArgumentException. That becomes null, so the
            // section is left without stresses. Other exceptions pass through.
            try { return beamer.util.CrossSectionHelper.shapeModelFor(info); } catch (ArgumentException) { return null; }
        }
    }
}

/*
 * One design's calculation state: optional full results, optional cross section state, optional
 * resultant plots, and the load situations that CasesPanel receives.
 */
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.plots;
using limitstate;
using ixsavo.view.design.controller;
using jalrofen.numerics;
using jalrofen.app;
using jalrofen.config;
using beamer.common.persist;

namespace ixsavo.view.design.controller
{
    internal struct design_calculation_state
    {
        public full_results? full { get; set; }
        public cross_section_calc_state? cross_section_calc_state { get; set; }
        /// <summary>
        /// The first item is a single set of plot vectors and the second an array of further sets.
        /// </summary>
        public (resultant_plot_vectors, resultant_plot_vectors[])? resultant_plot_values { get; set; }
        public (load_combination, full_results, IBeamSetupModel)[] load_situations { get; set; }
    }
}

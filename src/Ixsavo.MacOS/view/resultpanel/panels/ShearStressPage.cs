/*
 * Shows shear stress. The page draws its chart through the base page's new_diagram on every update
 * and then hands the same data to the equations view. A diagram update is drawn with no
 * absolute-coordinates flag; solver sub-problem results are drawn with no stress vector. A diagram
 * update also refreshes the pointer diagram in the chart's coordinates. Pointer results go to the
 * base page.
 */
using jalrofen.base_type.ex;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.geometry;
using jalrofen.shapes;
using jalrofen.util;
using jalrofen.view;
using ixsavo.base_type;
using ixsavo.log;
using ixsavo.model;
using ixsavo.model.beam;
using ixsavo.model.calculation;
using ixsavo.model.calculation.diagrams.new_diagram;
using ixsavo.model.equations;
using ixsavo.model.plots;
using ixsavo.model.problem;
using ixsavo.model.solver;
using ixsavo.util.geometry;
using ixsavo.view.design.controller;
using ixsavo.view.design.equations;
using ixsavo.view.scrollview;

namespace ixsavo.view.design.resultspanel.panels
{
    /// <summary>
    /// page for the chart and its variables
    /// </summary>
    class ShearStressPage : ChartPage, ResultPage
    {
        protected override string title => "shear stress";

        public override void create()
        {
            base.create();
        }

        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
        }

        public override void receiveProps(diagrams_update update)
        {
            var userUnits = new LightweightUserUnitsFacade(DataPath.top_dir_path, DataPath.top_dir_path, Application.imperialSettings, Application.metricSettings);

            // No presence checks here, unlike the other pages: every diagram update is handed on
            // to new_diagram.
            new_diagram(update: update, userUnits: userUnits, subproblems_absolute_coords: null);

            equations.receiveProps(update.rules.equation_system);
            horizontal_pointer_diagram_update(update.res.Map(e => diagram_transforms.apply(this.coord_transform, e)));
        }

        public void receiveProps(horizontal_pointer_results? update)
        {
            base.receiveProps(update);
        }

        public override void receiveProps((SubProblem, EquationPartition)[] props, bool usingAbsoluteCoords)
        {
            var userUnits = new LightweightUserUnitsFacade(DataPath.top_dir_path, DataPath.top_dir_path, Application.imperialSettings, Application.metricSettings);
            // Unlike the two bending stress pages, this page draws from sub-problem results,
            // together with the absolute-coordinates flag.
            new_diagram(rules: props, subproblems_absolute_coords: usingAbsoluteCoords, userUnits: userUnits, max_int_stress_vec: null);

            equations.receiveProps(props);
        }
    }
}

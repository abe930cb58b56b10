/*
 * A list view of load situations, each shown under a UI string. Each row pairs a load combination
 * with its full results and the beam setup model. The design view controller is assigned from
 * outside, and receiveProps takes the situations as an array of the same three-part tuple.
 */
using jalrofen.app.view;
using jalrofen.drawing;
using jalrofen.vectors;
using ixsavo.app;
using ixsavo.view.nls;
using ixsavo.view.nls.view.hashmap;
using ixsavo.view.design.results;
using static jalrofen.app.number_display_formatting;
using ixsavo.model.calculation;
using ixsavo.model.design;
using jalrofen.persist.context;
using beamer.common.persist;
using jalrofen.config;
using jalrofen.view;
using ixsavo.view.design.controller;
using ixsavo.model.calculation.load_cases;
using limitstate;
using jalrofen.app;
using jalrofen.numerics;

namespace ixsavo.view.design.casespanel
{
    class CasesPanel : PortableListView<string /* ui string */,
        (
            load_combination, /* dynamically allocated */
            full_results, /* copied with events */
            IBeamSetupModel /* identity reference */
        )>
    {
        /// <summary>
        /// Set-only: callers assign it and only the panel reads it.
        /// </summary>
        public BeamDesignViewController designViewController { set; private get; }

        public CasesPanel()
        {
        }

        public override void create()
        {
        }

        public override void wireEvents()
        {
        }

        public override void unwireEvents()
        {
        }

        /// <summary>
        /// The tuple has the shape of design_calculation_state.load_situations, so that array can
        /// be passed in as it stands.
        /// </summary>
        public void receiveProps((load_combination, full_results, IBeamSetupModel)[] situations)
        {
        }

        public void updateView()
        {
        }
    }
}

/*
 * Lists load cases in sections keyed by a string. Each row pairs a load combination with its full
 * results and a beam setup model, and receiveProps takes those rows as an array. The methods
 * contain no statements.
 */
using beamer.analysis;
using beamer.crosssection;
using beamer.crosssection.data;
using beamer.model;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.ui;
using jalrofen.ui.layout;
using jalrofen.ui.operations;
using jalrofen.util;
using ixsavo.view.design.controller;

namespace ixsavo.view.design.casespanel
{
    class CasesPanel : PortableListView<string, (limitstate.load_combination, ixsavo.model.calculation.full_results, ixsavo.model.design.IBeamSetupModel)>
    {
        public DesignViewController designViewController { set{} }

        public override void create() { }

        public override void wireEvents() { }

        public override void unwireEvents() { }

        public void receiveProps((limitstate.load_combination, ixsavo.model.calculation.full_results, ixsavo.model.design.IBeamSetupModel)[] situations) { }

        public void updateView() { }

        void showDesignErrorToast() { }
    }
}

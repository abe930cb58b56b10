/*
 * A chart page that can carry an equations module view, set through maybeEquationsModuleView.
 * Creation and layout defer to ChartPage, and solver sub-problem results are accepted and ignored.
 */
using jalrofen.view;
using ixsavo.model.equations;
using ixsavo.model.solver;
using ixsavo.view.design.equations;
using System;

namespace ixsavo.view.design.resultspanel
{
    abstract class ChartPageWithEquations : ChartPage
    {
        EquationsModuleView equationsModuleView;

        public EquationsModuleView maybeEquationsModuleView { set { equationsModuleView = value; } }

        public override void create()
        {
            base.create();
        }
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
        }

        public override void receiveProps(ValueTuple<SubProblem, EquationPartition>[] props, bool usingAbsoluteCoords)
        {
        }
    }
}

using jalrofen.view;
using ixsavo.model.calculation;
using ixsavo.view.design.controller;

namespace ixsavo.view.design.resultspanel.panels
{
    /// <summary>
    /// page for the chart and its variables
    /// </summary>
	class SlopePage : ChartPageWithEquations, ResultPage
	{
		protected override string title => "slope";

		public override void create()
		{
			base.create();
		}

        public override void receiveProps(diagrams_update update)
        {
        }

        public void receiveProps(horizontal_pointer_results? update)
        {
            base.receiveProps(update);
        }
	}
}

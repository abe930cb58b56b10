using beamer.scenarios;

namespace ixsavo.view.beam
{
    class LabelLayout:LineLayout
    {
		readonly double ExpectedLabelHeight;


		public double SpacingBetweenLabels
		{
			get
			{
				var margin = 1.5;
				return ExpectedLabelHeight + margin;
			}
		}
    }
}

using System;
using ixsavo.model.calculation;

namespace ixsavo.view.design.bottomruler
{
	/// <summary>The graduated ruler of a result page's diagrams.</summary>
	class DiagramsRulerView
	{
		/// <summary>The results it measures, its graduation and whether it is drawn.</summary>
		public class Model
		{
			public full_results diagramsModel;
			public int minorRuleTicCount, majorRuleTicCount;
			public bool render;
		}
	}
}

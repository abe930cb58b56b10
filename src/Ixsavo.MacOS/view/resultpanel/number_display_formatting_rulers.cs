using System;
using jalrofen.app;

namespace ixsavo.view.design
{
	static class number_display_formatting_rulers
	{
		extension(number_display_formatting notation)
		{
			/// <summary>Plain numbers (not engineering), three significant figures: how the result pages write their labels.</summary>
			public static number_display_formatting NormalFormatting => new number_display_formatting { type = NotationTypes.scientific, significantFigures = 3 };
			/// <summary>A ruler's graduation: ten major divisions, each in five minor ones.</summary>
			public int major_grad_ruler_tics => 10;
			public int minor_grad_ruler_tics => 5;
		}
	}
}

using System;
using jalrofen.app;

namespace ixsavo.view.design.resultspanel
{
	/// <summary>Where the app keeps its files (the settings it stores among them); null without a platform.</summary>
	static class DataPath
	{
		public static string top_dir_path => Platform.Current?.configuration.appDataPath;
	}

	/// <summary>The app's unit controllers, as the result pages reach them: the user's unit settings, by the kind of lengths
	/// the user chose (the other one is null; both are null without an app).</summary>
	static class Application
	{
		static UserSettings settings => App.Current?.UserSettings;
		public static UserSettings imperial_units_ctrl => settings is { preferMetricLength: false } s ? s : null;
		public static UserSettings metric_unit_ctrl => settings is { preferMetricLength: true } s ? s : null;
	}
}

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

namespace ixsavo.base_type
{
	static class optional_ex
	{
		/// <summary>The value mapped by f, or null when there is none.</summary>
		public static U? Map<T, U>(this T? value, Func<T, U> f) where T : struct where U : struct => value is T v ? f(v) : null;
	}
}

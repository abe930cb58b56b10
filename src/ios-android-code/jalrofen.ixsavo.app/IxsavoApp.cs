/*
 * App base class that exposes the running instance as IxsavoApp and holds a loader and
 * configuration for subclasses.
 */
using jalrofen.ixsavo.localization;
using ixsavo.view.app;
using jalrofen.iui;
using ixsavo.view.design.controller;
using jalrofen.ixsavo.controller;
using ixsavo.model.design.section;
using ixsavo.model.calculation;
using ixsavo.persistence;
using jalrofen.format;

namespace jalrofen.ixsavo.app
{
	abstract class IxsavoApp : jalrofen.app.App{
		/// <summary>
		/// The cast throws InvalidCastException when the current app is another App subclass.
		/// </summary>
		public static new IxsavoApp Current {
			get {
				return (IxsavoApp) jalrofen.app.App.Current;
			}
		}

		protected NLMobileImageLoader resourceLoader { get; set; }

		protected MobileConfigurationManager configManager { get; set; }

		/// <summary>
		/// Each call adds another handler, so wiring the same controller twice doubles the work per
		/// result.
		/// </summary>
		internal static void wireUpControllers(global::ixsavo.view.design.controller.BeamDesignViewController controller)
		{
			controller.BeamCalculated += (SHBeamCalculationResult results) => {
				var section_calc_controller = new IxsavoCalculationsController(results,null);
				return;
			};
		}
	}
}

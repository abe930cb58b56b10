/*
 * Concrete app whose constructor sets the static string factories and creates the image loader and
 * a configuration manager from configs.
 */
using jalrofen.ixsavo.app;
using jalrofen.ixsavo.localization;
using ixtaro.ixsavo.view.app;
using jalrofen.apps.nls;

namespace jalrofen.ixsavo.app
{
	class IxsavoMobileApp : IxsavoApp
	{
		public IxsavoMobileApp(SHConfigurations configs)
		{
			MagStringFactory.Factory = NLUnitsStringFactory.Current;
			SHLocalizedStrings.Factory = NLStrings.Current;
			resourceLoader = new NLMobileImageLoader();
			configManager = new MobileConfigurationManager(configs);
		}
	}
}

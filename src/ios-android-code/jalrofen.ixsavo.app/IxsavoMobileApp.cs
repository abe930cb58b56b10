using jalrofen.ixsavo.app;
using jalrofen.ixsavo.localization;
using ixsavo.view.app;

namespace jalrofen.ixsavo.app
{
	class IxsavoMobileApp : IxsavoApp
	{
		public IxsavoMobileApp(SHConfigurations configs)
		{
			MagStringFactory.Factory = NLUnitsStringFactory.Current;
			SHLocalizedStrings.Factory = NLLocalizedStringsFactory.Current;
			resourceLoader = new NLMobileImageLoader();
			configManager = new MobileConfigurationManager(configs);
		}
	}
}

using jalrofen.app;

namespace ixsavo.view.core
{
	// The platform's services, as the frame design services reach them.
	static class ixsavo__view__core__platform_layer
	{
		public static class ServicePlatform
		{
			public static PersistenceService persistenceService() => PersistenceService.Default;
		}
	}
}

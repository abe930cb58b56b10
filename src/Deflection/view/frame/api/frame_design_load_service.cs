/*
 * Static holder whose property calls ServicePlatform.persistenceService() each time it is read.
 */
using ixsavo.controller;
using ixsavo.model.api;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.view.core;
using jalrofen.app;


namespace ixsavo.view.frame.api
{
	internal static class FrameDesignLoadService
	{
		private static PersistenceService persistenceService =>
			ixsavo__view__core__platform_layer.ServicePlatform.persistenceService();
	}
}

using jalrofen.app;

namespace ixsavo.view {
	/// <summary>The device's screen, as the design screen asks about it.</summary>
	static class UI {
		static jalrofen.adto.hardware_analytics_attributes device => Platform.Current.Device.analyticsAttributes;

		public static bool userInterfaceIdiomIsPhone => device.isSmallPhone;
		/// <summary>How well a portrait layout fits the screen (its height); compare with <see cref="landscapeLayoutScore"/>.</summary>
		public static double portraitLayoutScore => device.screenHeight;
		/// <summary>How well a landscape layout fits the screen (its width).</summary>
		public static double landscapeLayoutScore => device.screenWidth;
	}
}

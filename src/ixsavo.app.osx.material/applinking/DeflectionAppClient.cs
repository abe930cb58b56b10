/*
 * Sends the user to another app. Either it opens the app's store page with a code prefix appended
 * as the last query part, or it opens the app directly with a shape passed as Base64-encoded JSON
 * in the shape parameter. Placement and campaign travel with the link, and the opening is done
 * through one AppLaunchingService.
 */
using jalrofen.view;
using jalrofen.serialization;
using jalrofen.application.codecs;

namespace ixsavo.view.applinking {
	internal class DeflectionAppClient {
		public static readonly DeflectionAppClient instance = new DeflectionAppClient();
		readonly AppLaunchingService appLaunchingService = new AppLaunchingService();
		public void launchAppStore(string ixtaroCodePrefix, string placement, string campaign) {
			
			var url = $"https://itunes.apple.com/lv/app/deflection-by-dravovan/idAPP_STORE_ID?mt=12&{ixtaroCodePrefix}";
			var link = new AppToAppLink {
				url_ = url,
				placement = placement,
				campaign = campaign
			};
			
			appLaunchingService.launchAppStore(link);
		}
		public void launchDeflectionWithBeam(string placement, string campaign, beamer.crosssection.info.ShapeInfo info) {
			string json = info.encodeAsBase64EncodedJSONString(ShapeInfoJSONCoding.defaultScheme_);
			var link = new AppToAppLink {
				url_ = $"deflection://?shape={json}",
				placement = placement,
				campaign = campaign
			};
			appLaunchingService.launchApp(link);
		}
	}
}

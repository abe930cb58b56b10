/*
 * Boots the desktop app once launching finishes. It sets up the platform, configuration,
 * persistence, the app bootstrap, usage metrics and analytics, then opens a window whose
 * navigation controller shows the design list. On termination it stores settings and reports to
 * analytics. scheduleNotifications batches the change reports of views, using a static flag so
 * that at most one delivery waits on the main thread at a time.
 */
using Foundation;
using AppKit;
using ixsavo.osx.view;
using jalrofen.app;
using jalrofen.core.app;
using jalrofen.core.osx.app;
using jalrofen.view;
using jalrofen.services;
using jalrofen.ixsavo.app;
using ixtaro.ixsavo.view.app;
using ixsavo.view.home;
using System.Runtime.CompilerServices;

namespace ixsavo.osx.app {
	/// <summary>
	/// Exposes the class to the Objective-C runtime under the name AppDelegate.
	/// </summary>
	[Register("AppDelegate")]
	public class OsxAppDelegate : NSApplicationDelegate {
        MainWindowController mainWindowController;
        static bool notificationsScheduled;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DidFinishLaunching(NSNotification notification) {
            OsxPlatform.init(IxtaroProducts.LandaraPlusOsx);
            Configuration.Current = new Configuration();
            var persistenceService = new AppPersistenceService();
            persistenceService.configure(Configuration.persistenceServiceEndpoint, Configuration.DefaultBucket);
            // Persistence is configured and made the default before the bootstrap on the next line
            // runs.
            PersistenceService.Default = persistenceService;
            MobileAppBootstrapper.bootstrap(new IxsavoMobileApp(SHConfigurations.shf));
            var userContext = App.Current.mobileApp.userContext;
            AppUsageMetricsService.Current.load(userContext);
            // Metrics are loaded before recording. The function passed to record increments
            // appLoadedTimes and returns the same metrics object.
            AppUsageMetricsService.Current.record(userContext, m => { m.appLoadedTimes++; return m; });
            AnalyticsService.Current.pushSession(userContext);
            AnalyticsService.Current.appLoaded();
            var navigationController = new CustomNavigationController();
            var window = new CustomWindow { ContentViewController = navigationController };
            // Held in a field so the window controller stays referenced for the life of the
            // delegate.
            mainWindowController = new MainWindowController { Window = window };
            mainWindowController.ShowWindow(this);
            // Runs after the window is shown, and the first screen takes its frame from the
            // navigation view's size at that moment.
            load(navigationController);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void load(CustomNavigationController navigationController) {
            var activity = new DesignListActivity { view = new DesignListView() };
            var nativeController = new NativeOsxController { portableController = activity, portableView = activity.view };
            // The native view and the frame are set before create, and the controller becomes the
            // navigation's child only after that.
            activity.createAndSetNativeView(null);
            activity.view.Frame = new jalrofen.drawing.rectangle(0, 0, navigationController.View.Frame.Width, navigationController.View.Frame.Height);
            activity.create();
            navigationController.setController(nativeController, nativeController.View);
            nativeController.ViewWillAppear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void WillTerminate(NSNotification notification) {
            // The null-conditional calls let termination proceed when App.Current or its mobile
            // app was never set.
            App.Current?.mobileApp?.storeSettings();
            jalrofen.services.AnalyticsService.Current.appTerminated();
        }

        /// <summary>Delivers, once on the main thread after the current layout, the changes views reported to their parents.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void scheduleNotifications() {
            // Repeated calls before the main thread gets to the queued block schedule nothing
            // more. The flag is cleared before delivery, so a view reporting during delivery
            // queues one more round.
            if (notificationsScheduled)
                return;
            notificationsScheduled = true;
            NSApplication.SharedApplication.BeginInvokeOnMainThread(() => {
                notificationsScheduled = false;
                NativeOsxView.deliverNotifications();
            });
        }
    }
}

/*
 * Turns app lifecycle moments, app-to-app links, license and install records and review prompts
 * into named analytics events, and hands each one to the queue inherited from BaseAnalyticsService
 * instead of sending it inline. Callers share one instance through Current. appLoaded reads the
 * launch count held by AppUsageMetricsService. That count's metrics object is null until its load
 * runs, so calling appLoaded before then throws.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

using jalrofen.app;
using jalrofen.analytics;
using jalrofen.adto;
using jalrofen.view;

namespace jalrofen.services
{
    internal class AnalyticsService : BaseAnalyticsService
    {
        public static AnalyticsService Current { get; } = new AnalyticsService();

        public void appInstalled()
        {
            pushEvent("ixsavo.app.first_launch");
        }

        public void appUpdated()
        {
            pushEvent("ixsavo.app.launch");
        }

        public void appLoaded()
        {
            // usage: 
            // - identify what users download the app but never use it

            var loadedFirstTime = AppUsageMetricsService.Current.metrics.appLoadedTimes == 1;

            // A count of exactly 1 reports first_launch. Any other count, including 0 or 5,
            // reports launch through appUpdated.
            if (loadedFirstTime)
                appInstalled();
            else
            {
                appUpdated();
            }
        }

        public void appTerminated()
        {
            pushEvent("ixsavo.app.terminated");
        }

        public void incomingAppLink(string path, Dictionary<string, string> queryParameters)
        {
            // usage:
            // - identify apps that make use of ixsavo
            pushEvent("ixsavo.app.open_app_link", new { path = path, queryParameters = queryParameters });
        }

        /// <summary>
        /// Incoming and outgoing links use the same event name. Only the payload shape tells them
        /// apart: here the whole link object, in incomingAppLink the path and query map.
        /// </summary>
        public void outgoingAppLink(AppToAppLink link)
        {
            pushEvent("ixsavo.app.open_app_link", new { link = link });
        }

        /// <summary>
        /// License and install records skip pushEvent and go through the protected push methods,
        /// which reach their own client calls rather than the generic event call.
        /// </summary>
        public void license(license_event license)
        {
            pushLicense(license);
        }

        public void lUnquack(string reason)
        {
            // non-licensed event
            pushEvent("ixsavo.app.lunquack", new { reason = reason });
        }

        public void installReferrer(install_event install)
        {
            pushInstall(install);
        }

        public void reviewRequested()
        {
            pushEvent("ixsavo.app.review_requested");
        }
    }
}

/*
 * Shows a store review prompt supplied by the caller, under the conditions below. If every check
 * passes, it records the current version as asked and reports the request to analytics.
 */
using System;
using System.Runtime.CompilerServices;
using jalrofen.core;
using jalrofen.core.app;
using jalrofen.core.config;
using jalrofen.core.execution;
using jalrofen.drawing;
using jalrofen.requests;
using jalrofen.services;
using StoreKit;
using Foundation;

namespace jalrofen.app
{
    internal static class ReviewRequester
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void requestReviewWrapper(Action nativeRequestReviewInvoke)
        {
            // once a version, and not before the app has been in use for the days the configuration waits
            var metrics = AppUsageMetricsService.Current.metrics;
            var mobileApp = App.Current?.mobileApp;
            if (metrics == null || mobileApp == null)
                return;
            var version = Platform.Current.productVersion;
            if (metrics.lastVersionAskedForReview == version)
                return;
            // createdOn is compared in Unix milliseconds. With a one-day wait, metrics created 23
            // hours ago (82,800,000 < 86,400,000) still return here.
            if (DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - metrics.createdOn < TimeSpan.FromDays(Configuration.daysToWaitBeforeReviewRequest).TotalMilliseconds)
                return;

            nativeRequestReviewInvoke();
            // Runs only after the prompt returns. If the invoker throws, nothing is recorded or
            // reported, so a later call tries again.
            AppUsageMetricsService.Current.record(mobileApp.userContext, m => { m.lastVersionAskedForReview = version; return m; });
            AnalyticsService.Current.reviewRequested();
        }
    }


}

/*
 * Sets the App's mobile app object and its native view factory, then calls wireUp on the App's
 * services. The two assignments come before wireUp, so both are already set when it runs.
 */
using System.Runtime.CompilerServices;
using CoreGraphics;
using jalrofen.core;
using jalrofen.core.config;
using jalrofen.core.execution;
using jalrofen.drawing;
using jalrofen.iOS;
using jalrofen.requests;
using jalrofen.services;

namespace jalrofen.app
{
    internal static class MobileAppBootstrapper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void bootstrap(App app)
        {
            app.mobileApp = new MobileApp();
            app.viewFactory = new jalrofen.view.NativeOsxViewFactory();
            app.JalrofenServices.wireUp();
        }
    }
}

/*
 * Describes app builds and the abstract root of the application. AppInfo stores a URL scheme and
 * an app-link host name; IxtaroProduct extends it with store and platform details, and
 * IxtaroProducts lists products as static properties. App is the base a concrete application
 * derives from: its protected constructor registers the new instance as App.Current and creates a
 * JalrofenServices object. Its UserSettings come from the attached MobileApp when there is one,
 * otherwise from headlessAppUserSettings. A static constructor records, in Unix milliseconds, when
 * the type was first initialized.
 */
using jalrofen.drawing;
using jalrofen.math;
using jalrofen.services;
using System;
using ixtaro.jalrofen.core.app;
using ixtaro.jalrofen.common.server_side_models;
using System.Runtime.CompilerServices;

namespace jalrofen.app
{
    /// <summary>
    /// http://stackoverflow.com/a/19682051/2055584
    /// </summary>
    internal class AppInfo
    {
        /// <summary>
        /// Plain backing fields; the properties below read and write them with no checks, so null
        /// or empty strings are stored as given.
        /// </summary>
        string _scheme;
        string _appLinkHostname;

        public string scheme { [MethodImpl(MethodImplOptions.NoInlining)]get => _scheme; [MethodImpl(MethodImplOptions.NoInlining)]set { _scheme = value; } }

        public string appLinkHostname { [MethodImpl(MethodImplOptions.NoInlining)]get => _appLinkHostname; [MethodImpl(MethodImplOptions.NoInlining)]set { _appLinkHostname = value; } }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public AppInfo() { }
    }

    /// <summary>
    /// Inherits scheme and appLinkHostname, so one object carries both deep-link and store details
    /// for a product.
    /// </summary>
    internal class IxtaroProduct : AppInfo
    {
        string _jalrofenAppCode;
        string _compatJalrofenAppCode;
        app_tier _tier;
        string _package;
        string _appstoreId;
        string _vendorId;
        string _appstoreUrlFragment;
        DevicePlatform _platform;

        public string jalrofenAppCode { [MethodImpl(MethodImplOptions.NoInlining)]set { } }

        public string compatJalrofenAppCode { [MethodImpl(MethodImplOptions.NoInlining)]set { } }

        public app_tier tier { [MethodImpl(MethodImplOptions.NoInlining)]set { } }

        public string package { [MethodImpl(MethodImplOptions.NoInlining)]set { } }

        /// <summary>
        /// appstoreId and appstoreUrlFragment both store into and read from their fields, so a
        /// value set here can be read back.
        /// </summary>
        public string appstoreId { [MethodImpl(MethodImplOptions.NoInlining)]get => _appstoreId; [MethodImpl(MethodImplOptions.NoInlining)]set { _appstoreId = value; } }

        public string vendor_id { [MethodImpl(MethodImplOptions.NoInlining)]set { } }
        public string appstoreUrlFragment { [MethodImpl(MethodImplOptions.NoInlining)]get => _appstoreUrlFragment; [MethodImpl(MethodImplOptions.NoInlining)]set { _appstoreUrlFragment = value; } }

        public DevicePlatform platform { [MethodImpl(MethodImplOptions.NoInlining)]set { } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IxtaroProduct() { }
    }

    /// <summary>
    /// Static catalogue of products; its entries are get-only auto-properties, so their values can
    /// only come from initializers or a static constructor.
    /// </summary>
    internal static class IxtaroProducts
    {
            public static IxtaroProduct[] all
            { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public static IxtaroProduct[] allITunesApps
        { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        public static IxtaroProduct[] allIosApps
        { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public static IxtaroProduct LandaraFullIos
        { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        public static IxtaroProduct LandaraLiteIos
        { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        public static IxtaroProduct BeamerFullIos
        { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public static IxtaroProduct LandaraPlusUwp
        { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public static IxtaroProduct LandaraPlusDroid
        { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public static IxtaroProduct LandaraFullDroid
        { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public static IxtaroProduct LandaraLiteDroid
        { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public static IxtaroProduct LandaraPlusIos
        { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Created once when IxtaroProducts is first used; every read returns that same object, so
        /// a change made through it is seen by all callers.
        /// </summary>
        public static IxtaroProduct LandaraPlusOsx
        { [MethodImpl(MethodImplOptions.NoInlining)]get; } = new IxtaroProduct();

        public static IxtaroProduct LandaraFullWeb
        { [MethodImpl(MethodImplOptions.NoInlining)]get; }
    }


    internal abstract class App
    {


        static App _current;

        /// <summary>
        /// Backing field for mobileApp; whether it is null decides which settings object
        /// UserSettings returns.
        /// </summary>
        MobileApp _mobileApp;


        /// <summary>
        /// In a desktop application, this is intended to be used if there is no UI, for example in
        /// console programs.
        /// </summary>
        protected UserSettings headlessAppUserSettings;


        static Action<Func<string>, string, string, Action, Action> _dialogHandler;
        /// <summary>
        /// The current instance. Can be null.
        /// </summary>
        public static App Current { get; [MethodImpl(MethodImplOptions.NoInlining)]private set; }

        /// <summary>
        /// Alias for Current; returns null until some subclass constructor has run.
        /// </summary>
        public static App shared { [MethodImpl(MethodImplOptions.NoInlining)]get => Current; }

        /// <summary>
        /// Makes the platform's native views.
        /// </summary>
        public jalrofen.view.INativeViewFactory viewFactory { get; set; }


        jalrofen.services.JalrofenServices _jalrofenServices;


        static string _sharedString;

        /// <summary>
        /// Set once in the static constructor, so every reader in the process sees the same value,
        /// taken when the App type was first initialized rather than when an instance was created.
        /// </summary>
        static readonly long _timestamp;

        public static long timestamp { [MethodImpl(MethodImplOptions.NoInlining)]get => _timestamp; }

        public MobileApp mobileApp { [MethodImpl(MethodImplOptions.NoInlining)]get => _mobileApp; [MethodImpl(MethodImplOptions.NoInlining)]set { _mobileApp = value; } }

        /// <summary>
        /// With a MobileApp attached, its settings are returned and headlessAppUserSettings is
        /// ignored; with none attached, the headless field is returned, which stays null unless a
        /// subclass assigns it.
        /// </summary>
        public UserSettings UserSettings { [MethodImpl(MethodImplOptions.NoInlining)]get => _mobileApp != null ? _mobileApp.UserSettings : headlessAppUserSettings; }

        /// <summary>
        /// Equivalent of <see cref="Jalrofen.isPlus"/> here.
        /// </summary>
        public bool isPlus { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        public bool isPremium { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public bool isLiteOrGreater { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// The protected setter lets a subclass replace the services object the base constructor
        /// creates.
        /// </summary>
        public JalrofenServices JalrofenServices { get; [MethodImpl(MethodImplOptions.NoInlining)]protected set; }

        internal static Action<Func<string>, string, string, Action, Action> dialogHandler { [MethodImpl(MethodImplOptions.NoInlining)]set { } }

        internal static string sharedString { [MethodImpl(MethodImplOptions.NoInlining)]set { } }


        [MethodImpl(MethodImplOptions.NoInlining)]
        static App() { _timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected App() { Current = this; JalrofenServices = new JalrofenServices(); }
    }
}

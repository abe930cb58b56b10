using jalrofen.entities;
using jalrofen.services;
using Foundation;
using ixtaro.jalrofen.common.server_side_models;
using System.Linq;
using System;
using jalrofen.localization;
using Newtonsoft.Json;
using jalrofen.app;
using System.Runtime.CompilerServices;

namespace jalrofen.app
{
    /// <summary>
    /// Request bodies for a cloud service and logical models for user settings (least, for the iOS version).
    /// 
    /// It's meant to be a basis for all (non-Jalrofen-app) user data across apps.
    /// 
    /// It could be folded into UserSettings, but keeping MobileApp serializable may be useful for
    /// another service.
    /// </summary>
    internal class MobileApp
    {
        /// <summary>
        /// A field rather than the property, because loadDeviceId passes it as an out argument.
        /// </summary>
        System.Guid _jalrofenDeviceId;

        System.Guid _legacyId;


        internal System.Guid jalrofenDeviceId { [MethodImpl(MethodImplOptions.NoInlining)]get => _jalrofenDeviceId; [MethodImpl(MethodImplOptions.NoInlining)]set { _jalrofenDeviceId = value; } }

        /// <summary>
        /// This doesn't seem to be useful, because we can have multiple of them on the same device.
        /// </summary>
        [Obsolete("Use user context instead")]
        public System.Guid ii { get; [MethodImpl(MethodImplOptions.NoInlining)]private set; }

        long? _installationTimestamp;

        public long? installationTimestamp { get; [MethodImpl(MethodImplOptions.NoInlining)]private set; }

        // Don't bother trying to initialize this from elsewhere.
        readonly UserSettings _userSettings;

        /// <summary>
        /// This will be a provisional identifier, intended mainly for ensuring persistent access
        /// to one account or project regardless of which machine someone is using. However, there
        /// also will be rules that should permit more than 1 device to join a project under the same user.
        /// </summary>
        internal readonly Guid sessionId;

        public UserSettings UserSettings { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// A new object is built on each read. installIdBase64 is the 16 Guid bytes in Base64,
        /// which is 24 characters. language takes the part of the first preferred language before
        /// '-', e.g. "en-US" gives "en". It is null when there is no preferred language or the name
        /// doesn't match an L member.
        /// </summary>
        public user_context userContext { [MethodImpl(MethodImplOptions.NoInlining)]get => new user_context {
            installId = _jalrofenDeviceId.ToString(),
            installIdBase64 = Convert.ToBase64String(_jalrofenDeviceId.ToByteArray()),
            sessionId = sessionId.ToString(),
            language = Enum.TryParse(Platform.Current.Device.SystemPreferredLanguages.FirstOrDefault()?.Split('-')[0], out L language) ? language : (L?)null,
        }; }

        /// <summary>
        /// These keys name values already in storage. Renaming one makes existing installs look
        /// new.
        /// </summary>
        const string deviceIdKey = "jalrofenDeviceId";
        const string installationTimestampKey = "appFirstLaunchDate";

        /// <summary>
        /// Guarantees that the most recent user settings can be read from this model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void storeSettings() {
            // Written under the same key that initUserSettings reads at startup.
            Platform.Current.IS.StoreString(Configuration.UserSettingsKey, JsonConvert.SerializeObject(UserSettings.persistedSettings));
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public MobileApp() {
            // UserSettings must exist before initUserSettings fills it.
            UserSettings = new UserSettings();
            sessionId = Guid.NewGuid();
            initUserSettings();
            ensureDeviceIds();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void loadDeviceId() {
            // A missing or unparseable value leaves Guid.Empty, which ensureDeviceIds treats as a
            // first launch.
            Guid.TryParse(Platform.Current.IS.LoadString(deviceIdKey), out _jalrofenDeviceId);
            // null when the value is absent or not a whole number.
            installationTimestamp = long.TryParse(Platform.Current.IS.LoadString(installationTimestampKey), out long timestamp) ? timestamp : (long?)null;
        }

        /// <summary>
        /// At the moment, this will initialize all deviceId if null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ensureDeviceIds() {
            loadDeviceId();
            // Only on first launch, or when the stored id was lost. A new id is made and both keys
            // are written, overwriting any older timestamp.
            if (_jalrofenDeviceId == Guid.Empty) {
                jalrofenDeviceId = Guid.NewGuid();
                // The time the App type was initialized, not the current time.
                installationTimestamp = App.timestamp;
                Platform.Current.IS.StoreString(deviceIdKey, _jalrofenDeviceId.ToString());
                Platform.Current.IS.StoreString(installationTimestampKey, installationTimestamp.ToString());
            }
        }

        /// <summary>
        /// <see cref="kvpersist.getInstance"/> has a race condition. A new settings object should be
        /// created where it's needed, instead of relying on a single instance, but
        /// this instance is the source of the deviceId. Observe that @see<see cref="loadDeviceId"/> should not
        /// be called before this method.
        /// 
        /// Anyway, the UserSettings property may be assigned separately, and the object is not inside
        /// MobileApp per se.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void initUserSettings() {
            var stored = Platform.Current.IS.LoadString(Configuration.UserSettingsKey);
            // null means nothing has been stored yet, so the defaults from the UserSettings
            // constructor stay in place.
            if (stored != null)
                UserSettings.persistedSettings = JsonConvert.DeserializeObject<jalrofen.config.PersistedAppSettings>(stored);
        }
    }
}

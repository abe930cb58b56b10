using Foundation;
using AppKit;

using jalrofen.adto;
using jalrofen.app;
using jalrofen.localization;
using jalrofen.system;
using jalrofen.utils;
using jalrofen.vectors;

namespace jalrofen.app
{
    internal partial struct user_context {
        string _installIdBase64;
        string _installId;
        string _sessionId;
        string _userIp;
        L? _language;

        public string installIdBase64 { get => _installIdBase64; set => _installIdBase64 = value; }

        public string installId { get => _installId; set => _installId = value; }

        public string sessionId { get => _sessionId; set => _sessionId = value; }

        public string userIp { get => _userIp; set => _userIp = value; }

        public L? language { get => _language; set => _language = value; }
    }
}

namespace jalrofen.app
{
	internal class OsxUIDevice: IDevice
	{
		private float _mainScreenWidth, _mainScreenHeight;
		public float MainScreenWidth { get => _mainScreenWidth; private set => _mainScreenWidth = value; }
		public float MainScreenHeight { get => _mainScreenHeight; private set => _mainScreenHeight = value; }

		public bool IsTablet { get; }
		public bool IsPhone { get; }
		public bool IsSmallPhone { get; }

		private string[] _systemPreferredLanguages;

		public string[] SystemPreferredLanguages { get => _systemPreferredLanguages; private set => _systemPreferredLanguages = value; }

		private float _deviceScreenScale;
		public float DeviceScreenScale { get => _deviceScreenScale; private set => _deviceScreenScale = value; }

		private readonly hardware_analytics_attributes _analyticsAttributes;

		public DevicePlatform platform { get; }
		public DeviceType type { get; }
		public bool isInterfaceHorizontal { get; }
		public bool hasKeyboard { get; }
		public hardware_analytics_attributes analyticsAttributes => _analyticsAttributes;

		public OsxUIDevice ()
		{
			hasKeyboard = true;
			this.platform = DevicePlatform.o;
			this.type = DeviceType.desktop;
			this.isInterfaceHorizontal = true;
			SystemPreferredLanguages = NSLocale.PreferredLanguages;
			var screenFrame = NSScreen.MainScreen.Frame;
			setScreenSize(new Vector(screenFrame.Width, screenFrame.Height));
			updateDeviceScale();

			_analyticsAttributes = new hardware_analytics_attributes {
				screenWidth = (uint)this.MainScreenWidth,
				screenHeight = (uint)this.MainScreenHeight,
				screenScale = DeviceScreenScale,
				isSmallPhone = IsSmallPhone
			};
		}

		internal void setScreenSize(Vector dimensions)
		{
			this.MainScreenWidth = (float)dimensions.x;
			this.MainScreenHeight = (float)dimensions.y;
		}

		public void updateDeviceScale()
		{
			DeviceScreenScale = (float)NSScreen.MainScreen.BackingScaleFactor;
		}

		public bool isDarkMode { get; }
	}
}

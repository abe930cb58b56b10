/*
 * Holds hardware and system attributes for analytics: identifiers, system name and version, model,
 * fingerprint, brand, CPU, receipt, a pre-release flag and screen metrics. The ten properties from
 * advertiserId to isPreReleaseTest have only setters with empty bodies, so their fields stay null
 * or false. Only the four screen properties both read and write their fields. Being a struct, it
 * is copied on assignment.
 */
using System.Runtime.CompilerServices;
using AppKit;
using ObjCRuntime;
using jalrofen.adto;

namespace jalrofen.adto
{
	internal struct hardware_analytics_attributes
	{
		private string _advertiserId;
		private string _vendorId;
		private string _systemName;
		private string _systemVersion;
		private string _model;
		private string _fingerprint;
		private string _brand;
		private string _cpu;
		private string _receipt;
		private bool _isPreReleaseTest;
		/// <summary>
		/// These four fields are the ones the properties below both read and write.
		/// </summary>
		private uint _screenWidth;
		private uint _screenHeight;
		private float _screenScale;
		private bool _isSmallPhone;
		public string advertiserId { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string vendorId { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string systemName { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string systemVersion { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string model { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string fingerprint { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string brand { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string cpu { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string receipt { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public bool isPreReleaseTest { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public uint screenWidth { get => _screenWidth; set => _screenWidth = value; }
		public uint screenHeight { get => _screenHeight; set => _screenHeight = value; }
		public float screenScale { get => _screenScale; set => _screenScale = value; }
		/// <summary>
		/// isSmallPhone is stored on its own and is not derived from the width, height or scale.
		/// </summary>
		public bool isSmallPhone { get => _isSmallPhone; set => _isSmallPhone = value; }
	}
}

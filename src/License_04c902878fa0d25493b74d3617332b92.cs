/*
 * Holds the fields of a license event record: version, test flag, identifiers, validity flags,
 * expiry, data, signature, package, timestamp, user, version string and nonce. Each property
 * exposes only a setter, and every setter body is empty, so assignments leave the private fields
 * at their defaults: null for the nullable and string fields, 0 for the long fields. Being a
 * struct, it is copied on every assignment and when passed by value.
 */
using System.Runtime.CompilerServices;
using AppKit;
using ObjCRuntime;
using jalrofen.adto;

namespace jalrofen.adto
{
	internal struct license_event
	{
		/// <summary>
		/// Nullable types here and in _signatureValid and _nonceValid can stay null, which a plain
		/// bool or int could not; the long fields below have no such state.
		/// </summary>
		private int? _v;
		private bool? _test;
		private string _licenseId;
		private string _ss;
		private string _ii;
		private string _vv;
		private bool? _signatureValid;
		private bool? _nonceValid;
		private long _licenseExpiration;
		private string _licenseData;
		private string _licenseSignature;
		private string _licensePackage;
		private long _licenseTimestamp;
		private string _licenseUser;
		private string _licenseVersion;
		private long _nonce;
		public int? v { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public bool? test { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		/// <summary>
		/// Property names use snake_case while the backing fields use camelCase, for example
		/// license_id beside _licenseId.
		/// </summary>
		public string license_id { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string ss { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string ii { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string vv { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public bool? signature_valid { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public bool? nonce_valid { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public long license_expiration { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string license_data { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string license_signature { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string license_package { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public long license_timestamp { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string license_user { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string license_version { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public long nonce { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
	}
}

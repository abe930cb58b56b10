using System.Runtime.CompilerServices;
using jalrofen.app;
using jalrofen.log;

namespace jalrofen.core.osx.app
{
	class OsxPlatform : Platform
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		static public void init(IxtaroProduct productInfo)
		{
		}

		static string mainBundleVersion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public OsxPlatform()
		{
		}

		public override platform_configuration configuration
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
	}
}

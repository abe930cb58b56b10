/*
 * Declares readFromFile, which takes a string factory, a resource file and a yaml flag that
 * defaults to false.
 */
using System.Runtime.CompilerServices;
using jalrofen.localization;
using YamlDotNet.Serialization;

namespace jalrofen.nls
{
	static class NLLoader
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void readFromFile(AbstractLocalizableStringFactory db, string resourceFile, bool yaml = false)
		{
		}
	}
}

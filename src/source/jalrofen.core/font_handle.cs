/*
 * Value record naming one font three ways: an iOS name, a Windows name and a file name.
 * Configuration builds two of these for its icon fonts, and any name left unset is null.
 */
using System.Runtime.CompilerServices;
using jalrofen.core.config;
using jalrofen.core.geometry;
using jalrofen.drawing;

namespace jalrofen.app
{
  internal struct font_handle
  {
    private string iosName_v;
    private string windowsName_v;
    private string fileName_v;

    public string iosName {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => iosName_v;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set => iosName_v = value;
    }

    public string windowsName {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => windowsName_v;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set => windowsName_v = value;
    }

    public string fileName {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => fileName_v;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set => fileName_v = value;
    }
  }
}

using System.Runtime.CompilerServices;
using jalrofen.core;
using jalrofen.core.config;
using jalrofen.core.geometry;

namespace jalrofen.app
{
  internal struct number_display_formatting
  {
    private string type_v;
    private int significantFigures_v;

    public string type {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => type_v;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set => type_v = value;
    }

    public int significantFigures {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => significantFigures_v;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set => significantFigures_v = value;
    }

    public bool isEngineering {
      [MethodImpl(MethodImplOptions.NoInlining)] get => type_v == NotationTypes.engineering;
    }

    /// <summary>The value in this notation with these significant figures.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string format(double value) => jalrofen.utils.SigFigUtils.format(value, significantFigures_v, isEngineering);
  }
}

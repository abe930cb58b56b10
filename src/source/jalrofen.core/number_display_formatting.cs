/*
 * Describes how numbers are shown: a notation type string and a significant-figure count. format
 * hands the value, the figure count and the engineering check to SigFigUtils.
 */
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

    /// <summary>
    /// Alias of significantFigures.
    /// </summary>
    public int sigFigs => significantFigures;

    /// <summary>A notation of <paramref name="round_to"/> significant figures.</summary>
    public number_display_formatting(int round_to) : this() {
      // this() zeroes every field first, so the type stays null.
      significantFigures_v = round_to;
    }

    public bool isEngineering {
      // Plain string equality with NotationTypes.engineering, so case and spacing must match
      // exactly.
      [MethodImpl(MethodImplOptions.NoInlining)] get => type_v == NotationTypes.engineering;
    }

    /// <summary>The value in this notation with these significant figures.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string format(double value) => jalrofen.utils.SigFigUtils.format(value, significantFigures_v, isEngineering);
    /// <summary>
    /// Gives the same result as format.
    /// </summary>
    public string format_number_tr(double value) => format(value);
  }
}

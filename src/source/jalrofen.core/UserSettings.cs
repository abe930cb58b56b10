/*
 * Keeps the user's unit choices, number notation and moment diagram flag in memory, and converts
 * them to and from a PersistedAppSettings record. Reading persistedSettings builds a new snapshot
 * and caches it. Assigning it caches the given record and merges its values in, so a following
 * read returns a fresh record of the merged state, not the assigned object.
 */
using jalrofen.drawing;
using jalrofen.vectors;
using System.Runtime.CompilerServices;
using jalrofen.core;
using jalrofen.core.app;
using jalrofen.core.config;
using jalrofen.core.execution;
using jalrofen.core.taxonomy;
using jalrofen.core.persistence;
using jalrofen.persistence;
using jalrofen.requests;

namespace jalrofen.app
{
  internal class UserSettings
  {
    /// <summary>
    /// Last record read or assigned. capture takes only enabledDatabases from it, so that field
    /// survives round trips only through this cache.
    /// </summary>
    private jalrofen.config.PersistedAppSettings persistedSettings_persistedDataCache;

    public jalrofen.config.LightweightUserUnitsFacade UnitSettings {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
      [MethodImpl(MethodImplOptions.NoInlining)] set;
    }

    public jalrofen.config.PersistedAppSettings persistedSettings {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => persistedSettings_persistedDataCache = capture();
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { persistedSettings_persistedDataCache = value; apply(value); }
    }

    public bool preferMetricLength {
      // Only a lengthDisplayMode of 0 counts as metric.
      [MethodImpl(MethodImplOptions.NoInlining)] get => UnitSettings.lengthDisplayMode == 0;
    }

    public number_display_formatting notation {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
      [MethodImpl(MethodImplOptions.NoInlining)] set;
    }

    public bool flipMomentDiagram {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
      [MethodImpl(MethodImplOptions.NoInlining)] set;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public UserSettings()
    {
      UnitSettings = new jalrofen.config.LightweightUserUnitsFacade();
      // Defaults: scientific notation with 3 significant figures.
      notation = new number_display_formatting
      {
        type = "scientific",
        significantFigures = 3
      };
    }

    // The settings as stored: the user's units, the notation and its significant figures, the moment sign convention.
    [MethodImpl(MethodImplOptions.NoInlining)]
    private jalrofen.config.PersistedAppSettings capture() => new jalrofen.config.PersistedAppSettings
    {
      userUnits = new System.Collections.Generic.Dictionary<string, jalrofen.numerics.unit_info>(UnitSettings.dataRef),
      enabledDatabases = persistedSettings_persistedDataCache?.enabledDatabases,
      significantFigures = notation.significantFigures,
      notation = notation.type,
      flipMomentDiagram = flipMomentDiagram
    };

    // Takes the stored settings back; what they lack keeps its current value.
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void apply(jalrofen.config.PersistedAppSettings stored)
    {
      if (stored == null) return;
      // Units are merged by key into UnitSettings rather than replacing the whole set.
      if (stored.userUnits != null)
        foreach (var unit in stored.userUnits)
          UnitSettings[unit.Key] = unit.Value;
      // A new struct is assigned, because notation is a struct property and its fields cannot be
      // changed in place. A record with notation "x" and no figures gives type "x" with the
      // current figure count.
      notation = new number_display_formatting
      {
        type = stored.notation ?? notation.type,
        significantFigures = stored.significantFigures ?? notation.significantFigures
      };
      flipMomentDiagram = stored.flipMomentDiagram ?? flipMomentDiagram;
    }
  }
}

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
    private jalrofen.config.PersistedAppSettings persistedSettings_persistedDataCache;

    public jalrofen.config.LightweightUserUnitsFacade UnitSettings {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public jalrofen.config.PersistedAppSettings persistedSettings {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => persistedSettings_persistedDataCache;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set => persistedSettings_persistedDataCache = value;
    }

    public bool preferMetricLength {
      [MethodImpl(MethodImplOptions.NoInlining)] get => UnitSettings.lengthDisplayMode == 0;
    }

    public number_display_formatting notation {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    public bool flipMomentDiagram {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public UserSettings()
    {
      UnitSettings = new jalrofen.config.LightweightUserUnitsFacade();
      notation = new number_display_formatting
      {
        type = "scientific",
        significantFigures = 3
      };
    }
  }
}

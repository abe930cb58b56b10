using System;
using System.Runtime.CompilerServices;

namespace jalrofen.numerics;

using Newtonsoft.Json;
using YamlDotNet.Serialization;

struct unit_info
{
	string _nameId;

	public string nameId {
		get => _nameId;
		set {
			_nameId = value;
		}
	}

	[JsonIgnore][YamlIgnore] ITuple _cachedTuple;

	[JsonIgnore][YamlIgnore] public unit_info_data? data => Units.UnitInfoDataByUnit[this];

	[JsonIgnore][YamlIgnore] public MeasurementType? measurementType => this.data?.measurementType;

	[JsonIgnore][YamlIgnore] public MeasurementType? measurementTypeHint;

	[Obsolete]
	public base_unit[] factors {
		set {
			legacyFactors = value;
		}
	}

	[JsonIgnore][YamlIgnore] internal base_unit[] legacyFactors;

	public static unit_info _null => default;

	public override string ToString() => _nameId;
}

/*
 * Merges every unit catalog into three lookups built once by the static constructor: by
 * measurement type then unit, by name id, and by unit_info key, which unit_info.data reads through
 * UnitInfoDataByUnit. It also fixes InternalUnits, the unit chosen for each measurement type,
 * which is kilogram-force based for force, moment, pressure and the densities. registerCustomUnit
 * adds a unit for a measurement type that has none yet.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace jalrofen.numerics;

using jalrofen.config;

static class Units
{
	internal static readonly UnitConfiguration InternalUnits;
	static readonly Dictionary<MeasurementType, Dictionary<unit_info, unit_info_data>> measurementTypeToUnits;
	static readonly Dictionary<unit_info, unit_info_data> equalityLookup;
	internal static Dictionary<unit_info, unit_info_data> UnitInfoDataByUnit => equalityLookup;
	static readonly Dictionary<string, unit_info_data> nameIdLookup;

	static Units()
	{
		// allUnits is a deferred query, so each of the three lookups below re-reads every
		// catalog's All and gets fresh but equal structs.
		var allUnits = new[] {
			LengthUnits.All,
			VolumeUnits.All,
			AreaUnits.All,
			InertiaUnits.All,
			Length6Units.All,
			ForceUnits.All,
			MomentUnits.All,
			PressureUnits.All,
			MassVolumeDensityUnits.All,
			ForceDensityUnits.All,
			DimensionlessUnits.All,
		}.SelectMany(v => v);

		measurementTypeToUnits = (
			from v in allUnits
			group v by v.measurementType.Value into g
			select new KeyValuePair<MeasurementType, Dictionary<unit_info, unit_info_data>>(g.Key, g.ToDictionary(u => u.key))
		).ToDictionary(kv => kv.Key, kv => kv.Value);

		// The keys are key.ToString(), that is the nameId. A name id that appears twice across the
		// catalogs makes ToDictionary throw, and the type initializer fails with it.
		nameIdLookup = allUnits.Select(v => new KeyValuePair<string, unit_info_data>(v.key.ToString(), v)).ToDictionary(kv => kv.Key, kv => kv.Value);

		equalityLookup = allUnits.ToDictionary(v => v.key);

		InternalUnits = new() {
			LengthUnits = LengthUnits.Meter.key,
			VolumeUnits = VolumeUnits.Meter.key,
			AreaUnits = AreaUnits.Meter.key,
			InertiaUnits = InertiaUnits.Meter.key,
			Length6Units = Length6Units.Meter.key,
			ForceUnits = ForceUnits.Kilogram.key,
			MomentUnits = MomentUnits.KilogramMeter.key,
			PressureUnits = PressureUnits.KgCm2.key,
			MassVolumeDensityUnits = MassVolumeDensityUnits.KilogramsPerCubicMeter.key,
			ForceDensityUnits = ForceDensityUnits.KilogramPerMeter.key,
			DimensionlessUnits = DimensionlessUnits.Dimensionless.key,
		};
	}

	internal static void registerCustomUnit(unit_info_data unitInfoData)
	{
		// Accepts only a measurement type with no units yet, and gives it just this one unit; the
		// ! assumes measurementType is set.
		if (measurementTypeToUnits.ContainsKey(unitInfoData.measurementType!.Value))
			throw new ArgumentException($"Provided {nameof(unitInfoData.measurementType)}: '{unitInfoData.measurementType}' already has complete set of associated custom units registered");

		measurementTypeToUnits.Add(unitInfoData.measurementType!.Value, new Dictionary<unit_info, unit_info_data>() { { unitInfoData.key, unitInfoData } });
		nameIdLookup.Add(unitInfoData.key.ToString(), unitInfoData);
		equalityLookup.Add(unitInfoData.key, unitInfoData);
	}
}

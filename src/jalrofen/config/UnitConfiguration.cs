/*
 * Maps each measurement type to the unit chosen for it. The indexer reads entries, and one named
 * property per type reads and writes them.
 */
using System.Collections.Generic;
using Foundation;

namespace jalrofen.config
{
	using numerics;

	internal class UnitConfiguration
	{
		/// <summary>
		/// Starts empty. An entry exists only after its named property has been set.
		/// </summary>
		private readonly Dictionary<MeasurementType, unit_info> unitTypeToUnits;

		public unit_info this[MeasurementType type]
		{
			// A type with no entry gives unit_info._null instead of throwing. The indexer has no
			// setter, so writes go through the named properties.
			get => unitTypeToUnits.TryGetValue(type, out unit_info info) == false ? unit_info._null : info;
		}

		/// <summary>
		/// The setter adds the entry or replaces the one already there.
		/// </summary>
		public unit_info LengthUnits { get => this[MeasurementType.Length]; set => unitTypeToUnits[MeasurementType.Length] = value; }
		public unit_info VolumeUnits { get => this[MeasurementType.Volume]; set => unitTypeToUnits[MeasurementType.Volume] = value; }
		public unit_info AreaUnits { get => this[MeasurementType.Area]; set => unitTypeToUnits[MeasurementType.Area] = value; }
		public unit_info InertiaUnits { get => this[MeasurementType.MomentOfInertia]; set => unitTypeToUnits[MeasurementType.MomentOfInertia] = value; }
		public unit_info Length6Units { get => this[MeasurementType.Length6]; set => unitTypeToUnits[MeasurementType.Length6] = value; }
		public unit_info ForceUnits { get => this[MeasurementType.Force]; set => unitTypeToUnits[MeasurementType.Force] = value; }
		public unit_info MomentUnits { get => this[MeasurementType.Moment]; set => unitTypeToUnits[MeasurementType.Moment] = value; }
		public unit_info PressureUnits { get => this[MeasurementType.Pressure]; set => unitTypeToUnits[MeasurementType.Pressure] = value; }
		/// <summary>
		/// Reads and writes the AreaMassDensity entry.
		/// </summary>
		public unit_info MassVolumeDensityUnits { get => this[MeasurementType.AreaMassDensity]; set => unitTypeToUnits[MeasurementType.AreaMassDensity] = value; }
		public unit_info ForceDensityUnits { get => this[MeasurementType.ForcePerLength]; set => unitTypeToUnits[MeasurementType.ForcePerLength] = value; }
		public unit_info DimensionlessUnits { get => this[MeasurementType.Dimensionless]; set => unitTypeToUnits[MeasurementType.Dimensionless] = value; }

		/// <summary>
		/// Before any setter runs, every getter returns unit_info._null.
		/// </summary>
		public UnitConfiguration()
		{
			unitTypeToUnits = new Dictionary<MeasurementType, unit_info>();
		}
	}
}

using System.Collections.Generic;
using System.Linq;

using Foundation;

using jalrofen.numerics;
using jalrofen.view;
using ixsavo.view.crosssections.library;
using ixsavo.view.design;
using System;
using jalrofen.app;

namespace jalrofen.config
{
	/// <summary>
	/// Table keys are measurement type names (MeasurementType.ToString(), which equals nameof for
	/// its members). unitFor and setPreferred both rely on this, so a unit stored under any other
	/// key is never found by type.
	/// </summary>
	internal class LightweightUserUnitsFacade
	{
		internal readonly Dictionary<string, unit_info> dataRef;
		/// <summary>
		/// One shared instance: writing through its indexer or setters changes the defaults every
		/// reader falls back to when no app runs.
		/// </summary>
		public static LightweightUserUnitsFacade _default { get; } = new LightweightUserUnitsFacade(new Dictionary<string, unit_info>());

		public LightweightUserUnitsFacade()
		{
			dataRef = new Dictionary<string, unit_info>();
		}

		public LightweightUserUnitsFacade(Dictionary<string, unit_info> dataRef)
		{
			// The table is used as given, not copied, so changes through either holder show in
			// both.
			this.dataRef = dataRef;
		}

		/// <summary>
		/// 0 when lengths are shown in metric units, 1 when one of the user's units is an imperial length.
		/// </summary>
		public int lengthDisplayMode => dataRef.Values.Any(u => u.Equals(LengthUnits.Foot.key) || u.Equals(LengthUnits.Inch.key) || u.Equals(LengthUnits.Yard.key)) ? 1 : 0;

		/// <summary>Whether lengths are shown in metric units.</summary>
		public bool metric => lengthDisplayMode == 0;

		/// <summary>The label shown for a unit (its display symbol, else its id).</summary>
		public string labelFor(unit_info? units) => units?.data?.Display ?? units?.nameId;

		public unit_info this[string semantic]
		{
			// A missing semantic yields unit_info._null instead of throwing; callers test nameId
			// for null.
			get => dataRef.TryGetValue(semantic, out unit_info info) ? info : unit_info._null;
			set {
				dataRef[semantic] = value;
			}
		}

		/// <summary>The unit the user prefers for a measurement type (kept under the type's name); for an area or a volume, which the
		/// settings offer no unit for, the square or cube of the user's length unit; else the type's internal unit.</summary>
		public unit_info unitFor(MeasurementType type)
		{
			var units = this[type.ToString()];
			// A unit set for the type itself wins, even for an area or a volume.
			if (units.nameId != null) return units;
			var length = this[nameof(MeasurementType.Length)];
			// Example: with a length unit worth 0.001 internal units, an area unit matches when 1
			// of it is 1e-6 internal units (0.001 squared). The match allows a relative 1e-9 to
			// absorb rounding in the power.
			var power = type == MeasurementType.Area ? 2 : type == MeasurementType.Volume ? 3 : 0;
			// Every type but Area and Volume has power 0 and matches nothing, so it gets the first
			// unit of its table. So does an area or volume when no length unit is set or none
			// matches.
			return UnitConversions.unitsByType[type].Select(u => u.key)
				.Where(u => power > 0 && length.nameId != null && Math.Abs(UnitConversions.toInternalUnits(1, u) / Math.Pow(UnitConversions.toInternalUnits(1, length), power) - 1) < 1e-9)
				.DefaultIfEmpty(UnitConversions.unitsByType[type].First().key).First();
		}

		/// <summary>A value kept in internal units, in the user's unit for its type; a moment negated when the sign convention is inverted.</summary>
		public double displayValue(double internalValue, MeasurementType type, bool flipMoment) =>
			(flipMoment && type == MeasurementType.Moment ? -1 : 1) * UnitConversions.fromInternalUnits(internalValue, unitFor(type));

		/// <summary>A value kept in internal units as shown: the display value in the notation, then its unit.</summary>
		public string format(double internalValue, MeasurementType type, jalrofen.app.number_display_formatting notation, bool flipMoment) =>
			notation.format(displayValue(internalValue, type, flipMoment)) + " " + unitFor(type).nameId;

		/// <summary>The units forces and moments are shown in (the design screen reads them).</summary>
		public unit_info forceUnits => unitFor(MeasurementType.Force);
		public unit_info momentUnits => unitFor(MeasurementType.Moment);

		// The user's units as the units settings screen (UnitSettingsView) shows and sets them.
		static readonly MeasurementType[] settingsTypes = { MeasurementType.Length, MeasurementType.MomentOfInertia, MeasurementType.Force, MeasurementType.Moment, MeasurementType.Pressure, MeasurementType.ForcePerLength };

		/// <summary>For each measurement type the user picks a unit for, the units offered (in their table's order).</summary>
		public Dictionary<MeasurementType, Dictionary<unit_info, unit_info_data>> preferredUnits =>
			settingsTypes.ToDictionary(t => t, t => UnitConversions.unitsByType[t].ToDictionary(u => u.key));

		/// <summary>The length unit the user last picked: the unit system lengths are shown in.</summary>
		public unit_info displayUnits { get; set; }

		public unit_info getUnitSubtype(MeasurementType type) => unitFor(type);

		// Each setter makes the unit the preferred one for its own measurement type.
		void setPreferred(unit_info units) => this[units.measurementType.ToString()] = units;
		/// <summary>
		/// Every setter stores the unit under the unit's own measurementType, whatever the setter's
		/// name.
		/// </summary>
		public void SetAcceleration(unit_info units) => setPreferred(units);
		public void SetAngle(unit_info units) => setPreferred(units);
		public void SetAreaMoment(unit_info units) => setPreferred(units);
		public void SetDecimal(unit_info units) => setPreferred(units);
		public void SetEnergyDensity(unit_info units) => setPreferred(units);
		public void SetForce(unit_info units) => setPreferred(units);
		public void SetForcePerLength(unit_info units) => setPreferred(units);
		public void SetPressure(unit_info units) => setPreferred(units);
		public void SetLength(unit_info units) => setPreferred(units);
		public void SetMass(unit_info units) => setPreferred(units);
		public void SetStrain(unit_info units) => setPreferred(units);
		public void SetTorque(unit_info units) => setPreferred(units);

		/// <summary>These units become the user's (the app's settings, which every display reads).</summary>
		public void update()
		{
			// user_context is a struct, but preferredUnits writes the shared settings (the app's,
			// or the in-memory ones without an app), so a fresh copy suffices.
			var context = new jalrofen.app.user_context();
			context.preferredUnits = this;
		}

		/// <summary>Stores the user's settings where the next start reads them.</summary>
		public void saveUnits() => jalrofen.app.PersistenceService.Default?.markSettingsDirty();

		/// <summary>The settings screen's frame, kept while its units view is laid out again.</summary>
		public double[] getSettingsActivityBounds() => global::ixsavo.view.settings.UnitSettingsView.g_settingsActivity?.view?.bounds;

		public void setSettingsActivityBounds(double[] bounds)
		{
			// Does nothing when no settings screen is open or when bounds is null.
			var view = global::ixsavo.view.settings.UnitSettingsView.g_settingsActivity?.view;
			if (view != null && bounds != null)
				view.bounds = bounds;
		}

        /// <summary>The units each measurement is shown in (section moduli in the length magnitude's cube).</summary>
        public LightweightUserUnitsFacade(unit_info length, unit_info lengthMagnitude, unit_info area, unit_info force, unit_info moment, unit_info stress)
            : this(new Dictionary<string, unit_info> {
                [nameof(MeasurementType.Length)] = length, [nameof(MeasurementType.Volume)] = lengthMagnitude, [nameof(MeasurementType.Area)] = area,
                [nameof(MeasurementType.Force)] = force, [nameof(MeasurementType.Moment)] = moment, [nameof(MeasurementType.Pressure)] = stress }) { }

		/// <summary>A copy of the user's units (its own table), with their notation.</summary>
		public LightweightUserUnitsFacade(LightweightUserUnitsFacade other) : this(new System.Collections.Generic.Dictionary<string, jalrofen.numerics.unit_info>(other.dataRef)) { notation = other.notation; }
		/// <summary>The user's units as the app keeps them (its settings, stored under its data folder): a copy of those of the
		/// imperial or the metric unit controller, whichever is set, with the user's notation; none chosen without either.</summary>
		public LightweightUserUnitsFacade(string settingsPath, string dataPath, jalrofen.app.UserSettings imperial, jalrofen.app.UserSettings metric)
			: this((imperial ?? metric)?.UnitSettings ?? _default) { notation = (imperial ?? metric)?.notation ?? jalrofen.app.number_display_formatting.NormalFormatting; }

		/// <summary>The user's unit for stresses.</summary>
		public unit_info stress_force_per_length => unitFor(MeasurementType.Pressure);

		// The user's units and notation as an input field reads them (ValueWithUnitsInputView).
		internal number_display_formatting notation;

		/// <summary>The units of the user's settings (shared with them), for the value the input names by its semantic, with the user's notation.</summary>
		public LightweightUserUnitsFacade(UserSettings state, string semantic) : this(state.UnitSettings.dataRef)
		{
			// The table is shared with the settings' units, so units set here change the user's
			// settings; the notation is copied.
			this.notation = state.notation;
		}

		/// <summary>How numbers are written (significant figures, notation).</summary>
		public number_display_formatting numberNotation() => notation;
	}
}

using System.Collections.Generic;
using System.Linq;

using jalrofen.numerics;

namespace jalrofen.config
{
	// The user's units as the units settings screen (UnitSettingsView) shows and sets them.
	internal partial class LightweightUserUnitsFacade
	{
		static readonly MeasurementType[] settingsTypes = { MeasurementType.Length, MeasurementType.MomentOfInertia, MeasurementType.Force, MeasurementType.Moment, MeasurementType.Pressure, MeasurementType.ForcePerLength };

		/// <summary>For each measurement type the user picks a unit for, the units offered (in their table's order).</summary>
		public Dictionary<MeasurementType, Dictionary<unit_info, unit_info_data>> preferredUnits =>
			settingsTypes.ToDictionary(t => t, t => UnitConversions.unitsByType[t].ToDictionary(u => u.key));

		/// <summary>The length unit the user last picked: the unit system lengths are shown in.</summary>
		public unit_info displayUnits { get; set; }

		public unit_info getUnitSubtype(MeasurementType type) => unitFor(type);

		// Each setter makes the unit the preferred one for its own measurement type.
		void setPreferred(unit_info units) => this[units.measurementType.ToString()] = units;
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
			var context = new jalrofen.app.user_context();
			context.preferredUnits = this;
		}

		/// <summary>Stores the user's settings where the next start reads them.</summary>
		public void saveUnits() => jalrofen.app.PersistenceService.Default?.markSettingsDirty();

		/// <summary>The settings screen's frame, kept while its units view is laid out again.</summary>
		public double[] getSettingsActivityBounds() => global::ixsavo.view.settings.UnitSettingsView.g_settingsActivity?.view?.bounds;

		public void setSettingsActivityBounds(double[] bounds)
		{
			var view = global::ixsavo.view.settings.UnitSettingsView.g_settingsActivity?.view;
			if (view != null && bounds != null)
				view.bounds = bounds;
		}
	}
}

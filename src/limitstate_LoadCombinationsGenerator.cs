using limitstate.eurocode;
using limitstate.i_should_be_in_common;
using limitstate.processing;
using limitstate.resistance_execution;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using ixsavo.domain.conversion;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using jalrofen.numerics;

namespace limitstate {
	public class LoadCombinationsGenerator {

		ActionCombinationFactorsTable _combinationFactors;

		public ActionCombinationFactorsTable combinationFactors { [MethodImpl(MethodImplOptions.NoInlining)] get { return _combinationFactors; } [MethodImpl(MethodImplOptions.NoInlining)] set { _combinationFactors = value; } }

		/// <summary>The design's load groups (one a load, with the load's category; the beam's weight permanent), then
		/// its ULS (6.10) and SLS (characteristic, frequent, quasi-permanent) combinations.</summary>
		internal load_combination[] generate(IBeamSetupModel design) {
			var table = _combinationFactors ?? new ActionCombinationFactorsTable();
			var groups = loadGroups(design);
			return new UlsLoadCombinations { combinationFactors = table }.generate(groups)
				.Concat(new SlsLoadCombinations { combinationFactors = table }.generate(groups)).ToArray();
		}

		internal static load_group[] loadGroups(IBeamSetupModel design) {
			var groups = new List<load_group>();
			foreach (var l in design.pointLoads ?? new HashSet<LoadModel>())
				if (l != null) groups.Add(new load_group { loadId = l.id, category = l.category });
			foreach (var l in design.distributedLoads ?? new HashSet<LoadModelEx>())
				if (l != null) groups.Add(new load_group { loadId = l.id, category = l.category });
			if (design.applyBeamWeight && design.material != null && design.crossSection != null)
				groups.Add(new load_group { loadId = beam_calculation_model_conversions.BEAM_WEIGHT_ID, category = ActionCombinationFactorsTable.Permanent });
			return groups.ToArray();
		}

		/// <summary>The design with each load times its term's gamma and psi (loads the combination lacks left out;
		/// the beam's weight as a distributed load).</summary>
		internal static IBeamSetupModel factored(IBeamSetupModel design, load_combination combination) {
			var factors = (combination.loadCaseTerms ?? new load_case_term[0]).ToDictionary(t => t.loadGroup.loadId, t => t.gamma * t.psi);
			var distributed = new HashSet<LoadModelEx>();
			foreach (var l in design.distributedLoads ?? new HashSet<LoadModelEx>())
				if (l != null && factors.TryGetValue(l.id, out var f))
					distributed.Add(new LoadModelEx { id = l.id, type = l.type, category = l.category, rightSideDisplayUnits = l.rightSideDisplayUnits, position1 = l.position1, position2 = l.position2, magnitude1 = times(l.magnitude1, f), magnitude2 = times(l.magnitude2, f) });
			if (design.applyBeamWeight && design.material != null && design.crossSection != null && factors.TryGetValue(beam_calculation_model_conversions.BEAM_WEIGHT_ID, out var fw)) {
				var w = new value_with_units(-fw * design.material.weightDensity.value * design.crossSection.area.value, UnitConversions.unitsByType[MeasurementType.ForcePerLength].First().key, null);
				distributed.Add(new LoadModelEx { id = beam_calculation_model_conversions.BEAM_WEIGHT_ID, type = LoadType.Distributed, category = ActionCombinationFactorsTable.Permanent, position1 = new value_with_units(0, design.beamLength.units, null), position2 = design.beamLength, magnitude1 = w, magnitude2 = w });
			}
			return new minimal_beam_setup_model {
				beamLength = design.beamLength,
				maxUnbracedLength = design.maxUnbracedLength,
				crossSection = design.crossSection,
				material = design.material,
				applyBeamWeight = false,
				pointLoads = new HashSet<LoadModel>((design.pointLoads ?? new HashSet<LoadModel>()).Where(l => l != null && factors.ContainsKey(l.id))
					.Select(l => new LoadModel { id = l.id, type = l.type, category = l.category, rightSideDisplayUnits = l.rightSideDisplayUnits, position = l.position, magnitude = times(l.magnitude, factors[l.id]) })),
				distributedLoads = distributed,
				supports = design.supports,
				limits = design.limits,
			};
		}

		static value_with_units times(value_with_units v, double f) => new value_with_units(v.value * f, v.units, v.displayUnits);
	}
}

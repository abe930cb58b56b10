using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.numerics;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.solver;

namespace ixsavo.domain.conversion {
	/// <summary>
	/// A design as the solver takes it. Values are read in internal units (m, N, Pa, m4, N/m, N/m3), and keep the
	/// solver's sign conventions: forces and distributed loads positive up, moments counterclockwise, settlements
	/// down. Supports keep their type (<see cref="LoadModelNames"/>: "hinge_support" is a pinned support,
	/// "gerber" an internal hinge) and their ids; loads keep their ids.
	/// </summary>
	static class beam_calculation_model_conversions {
		/// <summary>The id of the beam's own weight among the loads.</summary>
		public const string BEAM_WEIGHT_ID = "beamWeight";

		public static solver_input toSolverInput(this IBeamSetupModel design) {
			double L = design.beamLength.value;
			return new solver_input(
				beamLength: L,
				E: design.material?.elasticModulus.value ?? 0,
				I: design.crossSection?.momentOfInertia.value ?? 0,
				constraints: (design.supports ?? new HashSet<ConstraintModel>()).Where(c => c != null).Select(toConstraintPrimitive).ToArray(),
				reactions: loadsOf(design, L).ToArray()
			);
		}

		public static ConstraintPrimitive toConstraintPrimitive(this ConstraintModel c) => new ConstraintPrimitive {
			constraintId = c.id,
			ConstraintType = c.type,
			Location = c.position.value,
			SettlementDelta = c.settlementY?.value ?? 0,
			springConstant = c.springConstantY?.value ?? 0,
		};

		public static ReactionPrimitive toReactionPrimitive(this LoadModel l) {
			switch (l.type) {
				case LoadType.Force: return ReactionPrimitive.force(l.position.value, l.magnitude.value, l.id);
				case LoadType.Moment: return ReactionPrimitive.moment(l.position.value, l.magnitude.value, l.id);
				default: throw new ArgumentException("not a point load: " + l.type);
			}
		}

		public static ReactionPrimitive toReactionPrimitive(this LoadModelEx l)
			=> ReactionPrimitive.linear(l.position1.value, l.magnitude1.value, l.position2.value, l.magnitude2.value, l.id);

		/// <summary>The beam's own weight: weight density times section area, downward over the whole beam.</summary>
		public static ReactionPrimitive beamWeight(this IBeamSetupModel design, double beamLength) {
			var w = ReactionPrimitive.uniform(0, beamLength, -(design.material.weightDensity.value * design.crossSection.area.value), BEAM_WEIGHT_ID);
			w.isBeamWeight = true;
			return w;
		}

		static IEnumerable<ReactionPrimitive> loadsOf(IBeamSetupModel design, double L) {
			foreach (var l in design.pointLoads ?? new HashSet<LoadModel>())
				if (l != null) yield return l.toReactionPrimitive();
			foreach (var l in design.distributedLoads ?? new HashSet<LoadModelEx>())
				if (l != null) yield return l.toReactionPrimitive();
			if (design.applyBeamWeight && design.material != null && design.crossSection != null)
				yield return design.beamWeight(L);
		}
	}
}

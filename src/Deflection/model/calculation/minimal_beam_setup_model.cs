/*
 * A mutable value type holding the inputs for a beam setup: span length, an optional maximum
 * unbraced length, cross-section, material, whether beam weight is applied, the limits, and three
 * sets for point loads, distributed loads and supports. Every property reads or writes its backing
 * field directly, with no checks.
 */
using System.Collections.Generic;
using jalrofen.numerics;
using ixsavo.model.design;
using ixsavo.model.design.loads;


namespace ixsavo.model.calculation
{
	/// <summary>
	/// As a struct, assignment copies the fields, but the three sets are references, so copies
	/// share one set of collections; in a default instance the sets are null.
	/// </summary>
	internal struct minimal_beam_setup_model : IBeamSetupModel
	{
		private value_with_units _beamLength;
		private value_with_units? _maxUnbracedLength;
		private geometry_model _crossSection;
		private material_model _material;
		private bool _applyBeamWeight;
		private HashSet<LoadModel> _pointLoads;
		private HashSet<LoadModelEx> _distributedLoads;
		private HashSet<ConstraintModel> _supports;
		private limits_model _limits;

		public value_with_units beamLength
		{
			get => _beamLength;
			set => _beamLength = value;
		}

		public value_with_units? maxUnbracedLength
		{
			get => _maxUnbracedLength;
			set => _maxUnbracedLength = value;
		}

		public geometry_model crossSection
		{
			get => _crossSection;
			set => _crossSection = value;
		}

		public material_model material
		{
			get => _material;
			set => _material = value;
		}

		public bool applyBeamWeight
		{
			get => _applyBeamWeight;
			set => _applyBeamWeight = value;
		}

		public HashSet<LoadModel> pointLoads
		{
			get => _pointLoads;
			set => _pointLoads = value;
		}

		public HashSet<LoadModelEx> distributedLoads
		{
			get => _distributedLoads;
			set => _distributedLoads = value;
		}

		public HashSet<ConstraintModel> supports
		{
			get => _supports;
			set => _supports = value;
		}

		public limits_model limits
		{
			get => _limits;
			set => _limits = value;
		}
	}
}

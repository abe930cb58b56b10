using System.Collections.Generic;
using jalrofen.numerics;
using ixsavo.model.design;
using ixsavo.model.design.loads;


namespace ixsavo.model.calculation
{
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
			set => _beamLength = value;
		}

		public value_with_units? maxUnbracedLength
		{
			set => _maxUnbracedLength = value;
		}

		public geometry_model crossSection
		{
			set => _crossSection = value;
		}

		public material_model material
		{
			set => _material = value;
		}

		public bool applyBeamWeight
		{
			set => _applyBeamWeight = value;
		}

		public HashSet<LoadModel> pointLoads
		{
			set => _pointLoads = value;
		}

		public HashSet<LoadModelEx> distributedLoads
		{
			set => _distributedLoads = value;
		}

		public HashSet<ConstraintModel> supports
		{
			set => _supports = value;
		}

		public limits_model limits
		{
			set => _limits = value;
		}
	}
}

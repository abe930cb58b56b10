namespace ixsavo.view.design.materialcard
{
	class app_feature_state
	{
		/// <summary>The beam's own weight is part of the design (BeamAnalysisFile.applyBeamWeight): the density row shows.</summary>
		public strict<bool> experimentalWeightManagementEnabled() => new strict<bool>(true);

		/// <summary>The material's strengths are part of the design (the limit checks read them): the strength rows show.</summary>
		public strict<bool> experimentalMaterialStrengthCalculationsEnabled() => new strict<bool>(true);
	}
}

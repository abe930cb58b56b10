namespace ixsavo.model.design.loads
{
	// The names of the loads and supports the beam palette offers (AbstractLoadOrSupportModel.model_name_02).
	internal static class LoadModelNames
	{
		public const string SIMPLE = "simple_support";
		public const string FIXED = "fixed_support";
		public const string HINGE = "hinge_support";
		public const string SPRING_SUPPORT = "spring_support";
		public const string GERBER = "gerber";
		public const string FORCE = LoadType.Force;
		public const string MOMENT = LoadType.Moment;
		public const string DISTRIBUTED_FORCE = LoadType.Distributed;
	}
}

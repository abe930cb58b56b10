namespace ixsavo.model.design.loads.support
{
	internal class GerberSupport : AbstractLoadOrSupportModel
	{
		private bool _support_can_only_be_in_compression;

		// A support that only pushes: it carries no tension.
		public bool support_can_only_be_in_compression
		{
			get => _support_can_only_be_in_compression;
			set => _support_can_only_be_in_compression = value;
		}

		public override string model_name_02 => LoadModelNames.GERBER;
	}
}

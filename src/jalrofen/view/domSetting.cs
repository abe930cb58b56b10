namespace jalrofen.view
{
	/// <summary>Drawing settings of the portable views: ShadowMatch also draws a button's shadow inside it, in its own colour.</summary>
	internal static class domSetting
	{
		/// <summary>
		/// This is static, so it is shared by every view. It stays false until something sets it.
		/// </summary>
		public static bool ShadowMatch { get; set; }
	}
}

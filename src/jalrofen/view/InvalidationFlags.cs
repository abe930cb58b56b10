namespace jalrofen.view
{
	/// <summary>What a view's invalidate asks for: Redisplay, draw it again.</summary>
	internal enum InvalidationFlags
	{
		/// <summary>
		/// The only flag. PortableButton's invalidate redraws whichever one is passed.
		/// </summary>
		Redisplay
	}
}

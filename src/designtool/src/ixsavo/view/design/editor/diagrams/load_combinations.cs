namespace limitstate
{
	/// <summary>Which load combinations a check runs over (this program has one: all of them at once).</summary>
	enum load_combinations
	{
		/// <summary>
		/// The only member; test(ratio, all) gives back the ratio unchanged.
		/// </summary>
		all
	}
}

namespace ixsavo.model.design.loads
{
	// A load on the beam: its type (LoadType) and the load category it belongs to.
	internal interface ILoad
	{
		/// <summary>
		/// A string, not a LoadType value, so it is compared as text.
		/// </summary>
		string type { get; }
	}
}

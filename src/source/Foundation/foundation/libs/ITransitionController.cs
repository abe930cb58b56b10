namespace jalrofen.utils
{
	/// <summary>
	/// A running transition, as its tick callbacks see it.
	/// </summary>
	internal interface ITransitionController
	{
	}
}

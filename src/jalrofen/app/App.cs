namespace jalrofen.app
{
    /// <summary>
    /// Intended to be the base class for necessary interactions with the platform shell, for both the 3D
    /// view of the model, and any 2D content.
    /// </summary>
    internal abstract class Interaction
    {
    }
}

namespace ixsavo.view.app
{
    /// <summary>
    /// Which unit semantics the unit settings let the user configure.
    /// </summary>
    public class UnitSettingsConfiguration
    {
    }
}

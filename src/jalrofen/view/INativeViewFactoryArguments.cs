namespace jalrofen.view
{
    /// <summary>
    /// What a native view is made with: the platform's view factory reads it.
    /// </summary>
    interface INativeViewFactoryArguments
    {
    }
}

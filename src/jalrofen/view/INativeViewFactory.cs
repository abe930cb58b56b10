namespace jalrofen.view
{
    /// <summary>
    /// Makes the platform's native views: a screen's root view, or the native view a portable view asks for.
    /// </summary>
    interface INativeViewFactory
    {
        INativeView createView(INativeViewFactoryArguments viewFactoryArguments);
        /// <summary>
        /// The same as above, typed as the native view N the caller needs.
        /// </summary>
        N createView<N>(INativeViewFactoryArguments viewFactoryArguments) where N : class, INativeView;
    }
}

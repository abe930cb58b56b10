namespace jalrofen.view
{
    /// <summary>
    /// The platform's side of a screen: it shows the screen's native view and goes back from it.
    /// </summary>
    interface INativeController
    {
        bool enableMenuAnimations { set; }
        bool returnActivityNextTime { set; }

        /// <summary>
        /// Readies the native side for the portable view. PortableController passes its view here
        /// before anything else.
        /// </summary>
        void initializeViewControllerAttributes(IPortableView view);
        void clearViewContents();
        void configureWithMenuCustomizations(string[] menuCustomizations);
        void applyTheme();
        void setContentView(INativeView view);
        /// <summary>
        /// Whether going back is allowed now; goBackIfAllowed asks this unless forced.
        /// </summary>
        bool allowBackButton();
        void pop();
    }
}

namespace jalrofen.view
{
    /// <summary>
    /// A screen written once for every platform; its native controller hosts it.
    /// </summary>
    interface IPortableController
    {
        INativeController nativeController { set; }

        void destroy();
        /// <summary>
        /// Paired with unwireEvents. PortableController's destroy unwires.
        /// </summary>
        void wireEvents();
        void unwireEvents();
        void viewWillAppear();
    }
}

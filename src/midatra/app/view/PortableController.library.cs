namespace jalrofen.view
{
    partial class PortableController<V>
    {
        /// <summary>Closes this screen (the section and material libraries close this way), back to the one that opened it.</summary>
        public void dismiss() => pop();
    }
}

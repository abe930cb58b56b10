namespace jalrofen.view
{
    /// <summary>A button of a menu or a panel's bar (the shape summary's select button).</summary>
    class MenuButton : PortableButton { }
}

namespace jalrofen.view
{
    // What an input panel asks the user for: the panel hands the user's input to it.
    class PanelController
    {
    }
}

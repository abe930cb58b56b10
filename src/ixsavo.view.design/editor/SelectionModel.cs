namespace ixsavo.view
{
    // What is selected in a design editor (a read-only preview starts with nothing selected).
    class SelectionModel
    {
    }
}

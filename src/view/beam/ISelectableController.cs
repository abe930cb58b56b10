namespace ixsavo.view.beam
{
    // A thing on the beam view (load, support, label, button) that the user can select.
    interface ISelectableController
    {
    }
}

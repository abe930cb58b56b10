namespace ixsavo.view.beam
{
    // A label starts with its state to be drawn from.
    partial class Label
    {
        public Label()
        {
            nextState = new LabelViewState();
        }
    }
}

using jalrofen.vectors;

namespace ixsavo.view.beam
{
    // A label's state, and the centre it is drawn about.
    partial class Label
    {
        public Label()
        {
            nextState = new LabelViewState();
        }

        public double adjustedCenterX
        {
            get => nextState.labelRenderInfo.location?.x ?? 0;
            set => nextState.labelRenderInfo.location = new Vector(value, adjustedCenterY);
        }

        public double adjustedCenterY
        {
            get => nextState.labelRenderInfo.location?.y ?? 0;
            set => nextState.labelRenderInfo.location = new Vector(adjustedCenterX, value);
        }
    }
}

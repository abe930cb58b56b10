using jalrofen.vectors;

namespace ixsavo.view.beam.controller
{
    // Starts the drag of a load or support: puts a new one on the beam where the finger is, and marks it dragged and selected.
    internal class LoadDragController
    {
        public AbstractLoadOrSupportInteractionController loadController;
        // Where the finger took the load, from the load's point.
        public Vector touchOffset = Vector.Zero;

        public void createLoad(BeamView beamView, Vector location, Vector velocity)
        {
            this.loadController.beamView = beamView;
            if (!beamView.loadViewList.Contains(this.loadController.loadView))
                beamView.loadViewList.Add(this.loadController.loadView);
            this.loadController.UpdateDrag(location, velocity);
        }

        public void touchStart(Vector offset)
        {
            this.touchOffset = offset;
            this.loadController.loadView.isBeingDragged = true;
            this.loadController.loadView.dragVelocity = Vector.Zero;
            this.loadController.beamView.Selection = this.loadController;
        }
    }
}

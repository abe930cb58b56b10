using ixsavo.model.design.loads;
using ixsavo.view.beam.controller;
using jalrofen.drawing;

namespace ixsavo.view.beam.buttons
{
    partial class AddLoadButtons
    {
        // Puts a new thing of the palette model's kind on the beam view and in its model: its controller, its view drawn in the button's pen.
        static AbstractLoadOrSupportInteractionController newShellLoadController(BeamView beamView, Pen pen, AbstractLoadOrSupportModel load)
        {
            var controller = beamView.addLoadView(ThingsOnABeam.thingFor(load, beamView.designModel.beamLength));
            if (pen != null)
                controller.loadView.BasePen = pen;
            beamView.controller.beamViewModelController.addLoadToViewAndModel(beamView.designModel, controller);
            return controller;
        }
    }
}

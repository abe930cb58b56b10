using ixsavo.model.design.loads;
using ixsavo.view.beam.controller;
using jalrofen.drawing;

namespace ixsavo.view.beam.buttons
{
    partial class AddLoadButtons
    {
        // Puts a new thing of the palette model's kind on the beam view: its controller, its view drawn in the button's pen.
        static AbstractLoadOrSupportInteractionController newShellLoadController(BeamView beamView, Pen pen, AbstractLoadOrSupportModel load)
        {
            var controller = beamView.addLoadView(ThingsOnABeam.thingFor(load, beamView.designModel.beamLength));
            if (pen != null)
                controller.loadView.BasePen = pen;
            return controller;
        }
    }
}

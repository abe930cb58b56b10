/*
 * Builds the palette of eight buttons that put a new load or support on the beam. Each button
 * pairs an interaction controller with a factory. When a drag begins, the factory makes a model
 * with starting values, builds its view through newShellLoadController, and adds it to the beam
 * view and the design model. Each draw sets the empty palette slot from the number of load views
 * on the beam, then lays the buttons out and draws them.
 */
using ixsavo.controllers;
using ixsavo.model.design.loads;
using ixsavo.model.design.loads.support;
using ixsavo.view.beam.loads;
using jalrofen.system;
using ixsavo.view.beam.controller;
using jalrofen.drawing;

namespace ixsavo.view.beam.buttons
{
    partial class AddLoadButtons : ButtonView
    {
        public AddLoadButtons(BeamView beamView)
        {
            
            // The drag factories read this.beamView only when a drag begins, so it must be set
            // before any of them runs.
            this.beamView = beamView;

            // The order of these Add calls fixes each button's slot in layout, and
            // ChangeConstraintTypeButtons uses the same order. Most new things start at 100
            // percent of the beam length with a value of -100.
            this.Buttons.Add (new SimpleButton() {
                loadController = new SimpleLoadInterationController(),
                onBeginDraggingState = (button, vector) => newShellLoadController(this.beamView, button.pen, new SimpleLoad()
                {
                    beam_length_percent = 100,
                    value_after_username = -100,
                }),
            });

            this.Buttons.Add (new ForceButton() {
                loadController = new ForceInteractionController(),
                onBeginDraggingState = (button, vector) => newShellLoadController(this.beamView, button.pen, new ForceLoad()
                {
                    beam_length_percent = 100,
                    value_after_username = -100,
                }),
            });

            this.Buttons.Add(new DistributedForceButton()
            {
                loadController = new DistributedForceInteractionController(),
                onBeginDraggingState = (button, vector) => newShellLoadController(this.beamView, button.pen, new DistributedForceLoad()
                {
                    beam_length_percent = 100,
                    value_after_username = -100,
                }),
            });

            // A new Gerber support is created as able to act only in compression.
            this.Buttons.Add(new GerberButton()
            {
                loadController = new GerberInteractionController(),
                onBeginDraggingState = (button, vector) => newShellLoadController(this.beamView, button.pen, new GerberSupport()
                {
                    beam_length_percent = 100,
                    value_after_username = -100,
                    support_can_only_be_in_compression = true,
                }),
            });

            // The spring's position is computed when the drag begins: skipIndex times 100 over
            // Buttons.Count + 1. With eight buttons and skipIndex 3 that gives 300 / 9, about 33.3
            // percent of the beam.
            this.Buttons.Add(new SpringButton()
            {
                loadController = new SpringInteractionController(),
                onBeginDraggingState = (button, vector) => newShellLoadController(this.beamView, button.pen, new SpringSupport()
        {
                    beam_length_percent = skipIndex * 100.0 / (this.Buttons.Count + 1),
                    label = "spring_support",
                    value_after_username = 200,
                }),
            });

            // A new moment starts at -1000 rather than the -100 used for forces.
            this.Buttons.Add(new MomentButton()
            {
                loadController = new BendingMomentInteractionController(),
                onBeginDraggingState = (button, vector) => newShellLoadController(this.beamView, button.pen, new MomentLoad()
                {
                    beam_length_percent = 100,
                    value_after_username = -1000,
                }),
            });

            // A new hinge starts with a value of 0, a torque of 400, and acts in both tension and
            // compression.
            this.Buttons.Add(new HingeButton()
            {
                loadController = new HingeSupportInteractionController(),
                onBeginDraggingState = (button, vector) => newShellLoadController(this.beamView, button.pen, new HingeSupport()
        {
                    beam_length_percent = 100,
                    can_support_in_tension_and_compression = true,
                    label = "hinge_support",
                    value_after_username = 0.0,
                    torque_as_lb_ft = 400,
                }),
            });

            // A new fixed support also starts with a value of 0 and a torque of 400.
            this.Buttons.Add(new FixedButton()
            {
                loadController = new FixedInteractionController(),
                onBeginDraggingState = (button, vector) => newShellLoadController(this.beamView, button.pen, new FixedSupport()
        {
                    beam_length_percent = 100,
                    value_after_username = 0,
                    label = "fixed_support",
                    torque_as_lb_ft = 400,
                }),
            });


        }

        public override void draw(jalrofen.drawing.IGraphics g)
        {
            // The skipped slot follows the load count. With two load views on the beam, slot 2
            // stays empty and the buttons after it move down one slot.
            this.skipIndex = this.beamView.loadViewList.Count;
            // The column is centred on half the view height.
            layout(beamView.view_height / 2);
            base.draw(g);
        }

        // Puts a new thing of the palette model's kind on the beam view and in its model: its controller, its view drawn in the button's pen.
        static AbstractLoadOrSupportInteractionController newShellLoadController(BeamView beamView, Pen pen, AbstractLoadOrSupportModel load)
        {
            var controller = beamView.addLoadView(ThingsOnABeam.thingFor(load, beamView.designModel.beamLength));
            // With a null pen the new view keeps its own base pen.
            if (pen != null)
                controller.loadView.BasePen = pen;
            // The view already exists at this point, so this step only adds the model to the
            // design model, with the layer invalidators held back while it does.
            beamView.controller.beamViewModelController.addLoadToViewAndModel(beamView.designModel, controller);
            return controller;
        }
    }
}

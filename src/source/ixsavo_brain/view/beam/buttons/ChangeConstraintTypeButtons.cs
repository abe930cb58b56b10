/*
 * A column of eight buttons that change the selected thing's constraint type. Each click passes
 * its type name to beamView.changeSelectionConstraintType, and none of them starts a drag. Each
 * draw picks the slot to skip from the selection's current constraint name, then lays the buttons
 * out and draws them. Because draw reads beamView.selection.Model, it needs a selection to exist.
 */
using jalrofen.drawing;
using ixsavo.controllers;
using ixsavo.model.design.loads;
using ixsavo.view.beam.controller;

namespace ixsavo.view.beam.buttons
{
    class ChangeConstraintTypeButtons : ButtonView
    { 
        public LoadViewModelController controller;
        // Told when the buttons lock or unlock the selection's state.
        public System.Action<bool> onStateChange;
        public jalrofen.app.number_display_formatting numberFormatting;

        public ChangeConstraintTypeButtons(BeamView beamView)
        {
            
            this.beamView = beamView;

            // The buttons follow the palette's order. With onBeginDraggingState null,
            // beginLoadDragging returns null for every button here.
            this.Buttons.Add(new SimpleButton()
            {
                loadController = new SimpleLoadInterationController(),
                onClick = () =>
                    onClick(LoadModelNames.SIMPLE),
                onBeginDraggingState = null,
            });

            this.Buttons.Add(new ForceButton()
            {
                loadController = new ForceInteractionController(),
                onClick = () =>
                    onClick(LoadModelNames.FORCE),
                onBeginDraggingState = null,
            });

            this.Buttons.Add(new DistributedForceButton()
            {
                loadController = new DistributedForceInteractionController(),
                onClick = () =>
                    onClick(LoadModelNames.DISTRIBUTED_FORCE),
                onBeginDraggingState = null,
            });

            this.Buttons.Add(new GerberButton()
            {
                loadController = new GerberInteractionController(),
                onClick = () =>
                    onClick(LoadModelNames.GERBER),
                onBeginDraggingState = null,
            });

            this.Buttons.Add(new SpringButton()
            {
                loadController = new SpringInteractionController(),
                onClick = () =>
                    onClick(LoadModelNames.SPRING_SUPPORT),
                onBeginDraggingState = null,
            });

            this.Buttons.Add(new MomentButton()
            {
                loadController = new BendingMomentInteractionController(),
                onClick = () =>
                    onClick(LoadModelNames.MOMENT),
                onBeginDraggingState = null,
            });

            this.Buttons.Add(new HingeButton()
            {
                loadController = new HingeSupportInteractionController(),
                onClick = () =>
                    onClick(LoadModelNames.HINGE),
                onBeginDraggingState = null,
            });

            this.Buttons.Add(new FixedButton()
            {
                loadController = new FixedInteractionController(),
                onClick = () =>
                    onClick(LoadModelNames.FIXED),
                onBeginDraggingState = null,
            });


        }

        /// <summary>
        /// The beam view does the type change itself.
        /// </summary>
        void onClick(string constraintType)
        {
            beamView.changeSelectionConstraintType(constraintType);
            
        }

        public override void draw(IGraphics g)
        {
            // A constraint name that matches none of the cases below keeps slot 1 skipped.
            this.skipIndex = 1;

            switch (this.beamView.selection.Model.constraint.model_name_02)
            {
                // The skipped slot for each name is: simple 0, Gerber, force and distributed force
                // 3, spring 5, moment 6, hinge 7, fixed 8. With eight buttons indexed 0 to 7, a
                // skip of 8 is never reached, so the column has no gap. A skip of 7 pushes the
                // last button to slot 8, at fraction 9/10.
                case LoadModelNames.SIMPLE:
                    skipIndex = 0;
                   break;
                case LoadModelNames.SPRING_SUPPORT:
                    skipSpring();
                    break;
                case LoadModelNames.GERBER:
                case LoadModelNames.FORCE:
                case LoadModelNames.DISTRIBUTED_FORCE:
                    skipGerber();
                    break;
                case LoadModelNames.MOMENT:
                    skipMoment();
                    break;
                case LoadModelNames.HINGE:
                    skipHinge();
                    break;
                case LoadModelNames.FIXED:
                    skipFixed();
                    break;
            }

            // The column uses the same centre line as the add-load palette.
            layout(this.beamView.view_height / 2);
            base.draw(g);
        }
        void skipSpring()
        {
            skipIndex = 5;
        }

        void skipMoment()
        {
            skipIndex = 6;
        }

        void skipHinge()
        {
            skipIndex = 7;
        }

        void skipFixed()
        {
            skipIndex = 8;
        }

        void skipGerber()
        {
            skipIndex = 3;
        }


    }
}

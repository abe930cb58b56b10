using ixsavo.view.beam.loads;
using System;
using jalrofen.drawing;
using ixsavo.model;
using jalrofen.app;
using jalrofen.vectors;
using ixsavo.model.design.loads;
using ixsavo.controllers;
using ixsavo.view.beam.controller;
using truss.view.labels;

namespace ixsavo.view.beam.buttons
{
    abstract class LoadButton : ButtonController
    {

        BeamView attachedBeamView;
        string loadOrSupportTypeName;
        Pen buttonPen;
        AbstractLoadOrSupportInteractionController interactionController;
        Action clickAction;

        public BeamView beamView { get => this.attachedBeamView; set => this.attachedBeamView = value; }
        public string loadOrSupportType { set => this.loadOrSupportTypeName = value; }
        public Pen pen { get => this.buttonPen; set => this.buttonPen = value; }
        public AbstractLoadOrSupportInteractionController loadController { get => this.interactionController; set => this.interactionController = value; }
        public Func<LoadButton, (Vector location, Vector offset), AbstractLoadOrSupportInteractionController> onBeginDraggingState { set => this.beginLoadDragging = value; }
        public Action onClick { set => this.clickAction = value; }

        public override void beginDraggingState(Vector location, Vector velocity)
        {

            this.loadController.updatePositionMarkerValues();
            var loadDragController = new LoadDragController();
            loadDragController.loadController = this.loadController;
            loadDragController.createLoad(this.beamView, location, velocity);
            var selectionPath = this.loadController.loadView.BindableController.selectionPath();
            loadDragController.touchStart(location - selectionPath.point_position.location);

            beamView.modelChanged?.Invoke();
            this.loadController.loadView.BindableController.flushStateToViewModel();
            beamView.triggerComputation();


        }

        public override void endDraggingState()
        {
            this.beamView.Selection = null;
            this.beamView.removeLoadFromView(this.loadController);
            this.beamView.modelChanged?.Invoke();
            this.beamView.triggerComputation();
        }
    }
}

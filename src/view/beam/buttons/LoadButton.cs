/*
 * Abstract base of every palette and change-type button. It keeps the beam view, the pen, the
 * interaction controller, the click action and the drag factory, and maps its frame onto
 * ButtonController's Location and Size. A drag that starts on it sends the controller's load onto
 * the beam and through a computation. Ending the drag takes that load's view off the beam and
 * computes again.
 */
using ixsavo.view.beam.loads;
using ixsavo.view.beam.glyphs;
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
        /// <summary>
        /// Each button starts with a black pen of width 1.
        /// </summary>
        Pen buttonPen = new Pen(colors.Black, 1);
        AbstractLoadOrSupportInteractionController interactionController;
        Action clickAction;

        public BeamView beamView { get => this.attachedBeamView; set => this.attachedBeamView = value; }
        public string loadOrSupportType { set => this.loadOrSupportTypeName = value; }
        public Pen pen { get => this.buttonPen; set => this.buttonPen = value; }
        public AbstractLoadOrSupportInteractionController loadController { get => this.interactionController; set => this.interactionController = value; }
        /// <summary>
        /// Write-only: the factory is only called through beginLoadDragging.
        /// </summary>
        public Func<LoadButton, (Vector location, Vector offset), AbstractLoadOrSupportInteractionController> onBeginDraggingState { set => this.beginDragging = value; }
        public Action onClick { get => this.clickAction; set => this.clickAction = value; }
        Func<LoadButton, (Vector location, Vector offset), AbstractLoadOrSupportInteractionController> beginDragging;

        // Where the button stands in the beam view, and what its glyph shares with the beam's.
        public rectangle frame
        {
            // The frame is rebuilt from Location and Size on each read, so changing the returned
            // rectangle does not move the button.
            get => new rectangle(this.Location.x, this.Location.y, this.Size.x, this.Size.y);
            set { this.Location = new Vector(value.X, value.Y); this.Size = new Vector(value.Width, value.Height); }
        }
        public beam_view_shared_data sharedData;
        // Half the length of a distributed load's glyph on the button.
        protected double size => this.frame.Width / 4;

        // Starts dragging a new load off the button: the controller of the load it made (none when the button only changes a type).
        public AbstractLoadOrSupportInteractionController beginLoadDragging(Vector location, Vector offset) => this.beginDragging?.Invoke(this, (location, offset));

        // The button's face: its frame, in its pen.
        public override void Draw(IGraphics g)
        {
            var f = this.frame;
            // The corner radius is an eighth of the width, for example 10 on an 80-wide button. A
            // null pen draws in black.
            g.DrawRoundedRectangle(this.pen ?? new Pen(colors.Black, 1), f.X, f.Y, f.Width, f.Height, f.Width / 8);
        }

        public void draw(IGraphics g)
        {
            // Sets the glyph-wide static buttonCentre only while Draw runs, and clears it
            // afterwards so it does not outlast this button.
            LoadGlyph.buttonCentre = this.frame.Midpoint();
            this.Draw(g);
            LoadGlyph.buttonCentre = null;
        }

        public override void beginDraggingState(Vector location, Vector velocity)
        {

            // The position markers are updated before the drag controller creates the load.
            this.loadController.updatePositionMarkerValues();
            var loadDragController = new LoadDragController();
            loadDragController.loadController = this.loadController;
            loadDragController.createLoad(this.beamView, location, velocity);
            var selectionPath = this.loadController.loadView.BindableController.selectionPath();
            // The touch starts at its offset from the selection point, so the load keeps where it
            // was grabbed rather than jumping to the finger.
            loadDragController.touchStart(location - selectionPath.point_position.location);

            // Listeners are told first, then the view's position is written to the model, then a
            // computation runs on the updated model.
            beamView.modelChanged?.Invoke();
            this.loadController.loadView.BindableController.flushStateToViewModel();
            beamView.triggerComputation();


        }

        public override void endDraggingState()
        {
            // The selection is cleared before the controller's view is removed.
            this.beamView.Selection = null;
            this.beamView.removeLoadFromView(this.loadController);
            this.beamView.modelChanged?.Invoke();
            this.beamView.triggerComputation();
        }
    }
}

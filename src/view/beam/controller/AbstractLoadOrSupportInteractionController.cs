using ixsavo.controllers;
using ixsavo.model.design.loads;
using ixsavo.view.beam.buttons;
using ixsavo.view.beam.controller;
using ixsavo.view.beam.glyphs;
using ixsavo.view.beam.loads;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.vectors;
using System;

namespace ixsavo.view.beam.controller
{
    /// <summary>
    /// The shared controller for a load or support on the beam. It holds the view, the model and
    /// the physics link, and moves the model when the thing is dragged.
    /// </summary>
    abstract class AbstractLoadOrSupportInteractionController : IThingOnABeamInteractionController, ITouchableController, ISelectableController
    {
        public BeamView beamView;
        public LoadView loadView;
        IThingOnABeam model;

        /// <summary>
        /// Created with the controller. The constructor points it back at this controller.
        /// </summary>
        public readonly FallingLoadController PhysicsController = new FallingLoadController();

        public IThingOnABeam Model
        {
            get => this.model;
            set => this.model = value;
        }

        /// <summary>
        /// Interaction is allowed only when the beam view supports this model's constraint.
        /// </summary>
        public virtual bool enableInteraction => beamView.supported_constraint_available(this.model);
        public bool IsSelected => beamView.Selection == this;
        /// <summary>
        /// The view width in feet, scaled by the x at the end of the distance marker's path.
        /// </summary>
        public value_with_units beamLength => beamView.view_width_as_feet * this.loadView.glyph.pathForDistanceMarker().end.x;

        public virtual void updatePositionMarkerValues()
        {
            this.loadView.positionMarker.setLinearAscii(this.beamView.designModel.beamLength).value_0 = this.beamLength;
        }

        public virtual void beginDraggingState(Vector fingerLocation, Vector velocity)
        {
            LoadDragController drag = new LoadDragController();
            drag.loadController = this;
            drag.touchStart(fingerLocation);
        }

        public virtual void endDraggingState()
        {
            beamView.modelChanged?.Invoke();
        }

        public void onLabelValueChange()
        {
            // While a minimum beam length is known, the position marker is raised to it. Values at
            // or above the minimum stay as they are.
            if (this.beamView.minimumBeamLength != null && this.loadView.positionMarker.value_0 < this.beamView.minimumBeamLength)
            {
                this.loadView.positionMarker.value_0 = this.beamView.minimumBeamLength.Value;
            }

        }

        public abstract void setAtScreenLocationOnBeam();

        // A load taken off the beam takes no part in the physics.
        public bool waivePhysics => this.PhysicsController.waivePhysics;

        public abstract bool UpdateDrag(Vector location, Vector velocity);

        // Where a load or support stands on the beam, read from and written to its model.
        readonly ThingOnABeamViewObject viewObject_ = new ThingOnABeamViewObject();

        protected AbstractLoadOrSupportInteractionController()
        {
            this.PhysicsController.loadController = this;
        }

        public ThingOnABeamViewObject viewObject
        {
            get
            {
                // Refreshed from the model on every read. With no model, the last value written is
                // kept.
                if (this.model != null)
                    this.viewObject_.beam.value = this.model.displayReferencePosition;
                return this.viewObject_;
            }
        }

        public rectangle[] getPrimaryHitRegions() => new[] { this.loadView.touchRectangle };

        // Where the thing stands on screen, from the beam's left end, and where it meets a beam of the screen width.
        public Vector point => new Vector(this.model.displayReferencePosition.value * this.beamView.screenPerModelLength, 0);
        /// <summary>
        /// A beam of zero or negative length gives 0 instead of dividing. Example: position 2 on a
        /// 4-long beam at 400 px gives 200.
        /// </summary>
        public Vector intersectBeamPoint(double beamScreenWidth) => new Vector(this.beamView.beamLengthInModelUnits > 0 ? this.model.displayReferencePosition.value / this.beamView.beamLengthInModelUnits * beamScreenWidth : 0, 0);
        // A moment turns about its point; the other things push or hold vertically.
        public bool isVertical => this.model.type != LoadType.Moment;
        public Stalk.State stalkState => this.IsSelected ? Stalk.State.CLICKED : Stalk.State.SHOWN;
        public Button.ResponderState responderState => this.loadView.currentState == LoadView.LoadViewState.BeingDragged ? Button.ResponderState.DRAGGING : Button.ResponderState.IDLE;
        // The screen area of its icon, and of its vertical line down to the beam (none when it stands at the left end).
        public rectangle loadBoundingBox => this.loadView.touchRectangle;
        public rectangle? stalkBoundingBox;
        public Vector uiSize => new Vector(2, this.beamView.screenBeamCenter - this.loadBoundingBox.origin.y);

        // Draws the view, leaving the graphics' transform as it found it.
        public void draw(IGraphics g)
        {
            g.StoreTransform();
            this.loadView.render(g);
            g.ResetTransform();
        }

        public bool isRubberband => this.loadView?.currentState == LoadView.LoadViewState.BeingDragged;
        public void updateDisplayedK(MarkerType markerType) => this.loadView?.setLabelValues();

        // The line from the beam's left end to the thing, ending at its point.
        public (PointInRange point_position, Path path) selectionPath()
        {
            // The point lies on the beam's centre line, offset from the trimmed left end. Its
            // bounds span the beam's screen width.
            var at = new PointInRange { location = new point(this.beamView.trimmedLoadLocationLeft.x + this.point.x, this.beamView.screenBeamCenter) };
            at.SetBounds(this.beamView.trimmedLoadLocationLeft.x, this.beamView.screenBeamCenter, this.beamView.beamScreenWidth, 0);
            return (at, new Path(new point(at.bounds.X, at.location.Y), at.location));
        }

        // Writes where the view shows the thing back to its model.
        public void flushStateToViewModel() => this.writeToModel(this.model.displayReferencePosition.value);

        // Moves the thing to the position (SI units, from the left end) along the beam.
        public void writeToModel(double value)
        {
            var position = this.model.displayReferencePosition;
            var moved = new value_with_units(value, position.units, position.displayUnits);
            switch (this.model)
            {
                // The position is built from the new value in the old position's units, so the
                // units never change on a move.
                case LoadModel load: load.position = moved; break;
                case ConstraintModel support: support.position = moved; break;
                case LoadModelEx distributed:
                    // A distributed load moves as a whole and keeps its span. Example: 2..5 moved
                    // to 3 becomes 3..6.
                    var length = distributed.position2.value - distributed.position1.value;
                    distributed.position1 = moved;
                    distributed.position2 = new value_with_units(value + length, distributed.position2.units, distributed.position2.displayUnits);
                    break;
            }
            // Keeps viewObject in step, even for a model of none of the three kinds.
            this.viewObject_.beam.value = moved;
        }

        // Drags the thing to the screen location's place along the beam, kept on the beam (a distributed load's end too); true when it moved.
        protected bool dragTo(Vector location)
        {
            // The start is limited so that a distributed load's end stays on the beam. Example: on
            // a 10-long beam, a span of 3 keeps the start between 0 and 7.
            var length = this.beamView.beamLengthInModelUnits - (this.model is LoadModelEx distributed ? distributed.position2.value - distributed.position1.value : 0);
            var x = (location.x - this.beamView.trimmedLoadLocationLeft.x) / this.beamView.screenPerModelLength;
            x = Math.Max(0, Math.Min(length, x));
            // A move under 1e-12 counts as none: nothing is written and the method returns false.
            if (Math.Abs(x - this.model.displayReferencePosition.value) < 1e-12)
                return false;
            this.writeToModel(x);
            return true;
        }

        // The load's magnitude (a distributed load's: its intensity at its start; set, the intensity along it moves by as much).
        public value_with_units magnitude
        {
            // A model of neither kind gives the default value.
            get => this.model is LoadModelEx distributed ? distributed.magnitude1 : (this.model as LoadModel)?.magnitude ?? default;
            set
            {
                switch (this.model)
                {
                    case LoadModel load: load.magnitude = value; break;
                    case LoadModelEx distributed:
                        // The end is shifted by the old difference before the start is
                        // overwritten. Example: 2→5 set to 4 gives 4→7. A constraint model ignores
                        // the set.
                        distributed.magnitude2 = new value_with_units(value.value + (distributed.magnitude2.value - distributed.magnitude1.value), value.units, value.displayUnits);
                        distributed.magnitude1 = value;
                        break;
                }
            }
        }
    }
}

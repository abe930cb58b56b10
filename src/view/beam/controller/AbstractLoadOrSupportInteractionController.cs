using ixsavo.controllers;
using ixsavo.model.design.loads;
using ixsavo.view.beam.buttons;
using ixsavo.view.beam.controller;
using ixsavo.view.beam.glyphs;
using ixsavo.view.beam.loads;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.vectors;

namespace ixsavo.view.beam.controller
{
    abstract partial class AbstractLoadOrSupportInteractionController : IThingOnABeamInteractionController, ITouchableController, ISelectableController
    {
        public BeamView beamView;
        public LoadView loadView;
        IThingOnABeam model;

        public readonly FallingLoadController PhysicsController = new FallingLoadController();

        public IThingOnABeam Model
        {
            get => this.model;
            set => this.model = value;
        }

        public virtual bool enableInteraction => beamView.supported_constraint_available(this.model);
        public bool IsSelected => beamView.Selection == this;
        public value_with_units beamLength => new value_with_units(beamView.view_width_as_feet.value * this.loadView.glyph.pathForDistanceMarker().end.x, beamView.view_width_as_feet.units, beamView.view_width_as_feet.displayUnits);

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
            if (this.beamView.minimumBeamLength != null && this.loadView.positionMarker.value_0.value < this.beamView.minimumBeamLength.Value.value)
            {
                this.loadView.positionMarker.value_0 = this.beamView.minimumBeamLength.Value;
            }

        }

        public abstract void setAtScreenLocationOnBeam();

        public abstract bool UpdateDrag(Vector location, Vector velocity);

    }
}

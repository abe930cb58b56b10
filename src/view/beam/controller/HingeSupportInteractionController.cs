using ixsavo.view.beam.controller;

namespace ixsavo.controllers
{
    // Drags a hinge support along the beam (the palette button's and the beam's controller of its kind).
    class HingeSupportInteractionController : SinglePointController
    {
    }
}

using ixsavo.view.beam.controller;

namespace ixsavo.controllers
{
    // Drags a point force along the beam (the palette button's and the beam's controller of its kind).
    class ForceInteractionController : SinglePointController
    {
    }
}

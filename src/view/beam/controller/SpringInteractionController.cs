using ixsavo.view.beam.controller;

namespace ixsavo.controllers
{
    // Drags a spring support along the beam (the palette button's and the beam's controller of its kind).
    class SpringInteractionController : SinglePointController
    {
    }
}

using ixsavo.view.beam.controller;

namespace ixsavo.controllers
{
    // Drags a Gerber joint along the beam (the palette button's and the beam's controller of its kind).
    class GerberInteractionController : SinglePointController
    {
    }
}

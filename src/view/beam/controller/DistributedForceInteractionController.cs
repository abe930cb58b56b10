using ixsavo.view.beam.controller;

namespace ixsavo.controllers
{
    // Drags a distributed load along the beam (the palette button's and the beam's controller of its kind).
    class DistributedForceInteractionController : DistributedForceController
    {
    }
}

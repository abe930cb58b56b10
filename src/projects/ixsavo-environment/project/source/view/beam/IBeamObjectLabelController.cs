using jalrofen.numerics;
using jalrofen.vectors;
using ixsavo.model.design.loads;
using ixsavo.view.beam.controller;
using ixsavo.view.numpad;

namespace ixsavo.view.beam
{
    interface IBeamObjectLabelController : IBeamViewLabelController, ISelectableController
    {
        IThingOnABeamInteractionController viewModelController { get; set; }
        MarkerType MarkerType { get; set; }
    }
}

using jalrofen.vectors;
using ixsavo.model.design.loads;
using static ixsavo.app.core;
using static ixsavo.view.beam.controller.LoadViewUtils;
using loads = ixsavo.view.beam.loads;

namespace ixsavo.view.beam.controller {
  internal class LoadViewModelController {
    /// <summary>
    /// Starts as an empty array, so the lookups below work before any loads are set.
    /// </summary>
    public AbstractLoadOrSupportInteractionController[] loadControllers = new AbstractLoadOrSupportInteractionController[0];
    public ixsavo.model.design.IBeamSetupModel designModel;
    public beam_view_stylesheet stylesheet;
    public jalrofen.app.number_display_formatting numberDisplayFormatting;
    // Whether the change-type buttons left the selection's state unlocked.
    public bool unlockState;
    // Told when a load or support starts and stops being dragged.
    public System.Action<AbstractLoadOrSupportInteractionController> onBeamAnchorInteractionControllerWillBeginDraggingState;
    public System.Action<AbstractLoadOrSupportInteractionController> onBeamAnchorInteractionControllerWillEndDraggingState;
    // What keeps the controller alive while the view is.
    public readonly ReferenceList references = new ReferenceList();

    // The height of the row of palette buttons, in screen units.
    public double fixedButtonHeightScreenUnits => 44;

    /// <summary>
    /// The first selected controller in array order; null when none is selected.
    /// </summary>
    public AbstractLoadOrSupportInteractionController selectedLoadController => System.Linq.Enumerable.FirstOrDefault(loadControllers, c => c.IsSelected);

    // The loads and supports from left to right.
    public AbstractLoadOrSupportInteractionController[] exportSortedControllers(Vector origin) => System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OrderBy(loadControllers, c => c.Model.displayReferencePosition.value));

    /// <summary>
    /// Works on a load at a single point; distributed loads use the overloads below.
    /// </summary>
    public void updateNextViewStateDueToFingerUpdate(Vector touchLocation, Vector touchLocationAdjustment, ixsavo.view.beam.loads.LoadView loadView, SinglePointThingOnABeam singlePointModel, BeamView beamView) {
    }

    public void updateNextViewStateForLoadOnBeam(ixsavo.view.beam.loads.LoadView loadView, SinglePointThingOnABeam singlePointModel, BeamView beamView) {
    }

    public void updateDistributedForceViewStateDueToFingerUpdate(loads.DistributedForceView loadView, LoadModelEx loadModelEx,
      BeamView beamView,
      Vector touchLocation, Vector touchLocationAdjustment) {
    }

    /// <summary>
    /// Overload that takes the beam view first and works on a distributed load.
    /// </summary>
    public void updateNextViewStateForLoadOnBeam(BeamView beamView, loads.DistributedForceView loadView, LoadModelEx loadModelEx) {
    }
  }
}

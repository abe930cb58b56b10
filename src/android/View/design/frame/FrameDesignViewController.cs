/*
 * Holds the state the frame design screen works on: the collection, the user context, the loaded
 * FrameDesignFile model, and a throttled action typed over beam cell data for the tool panel.
 * FrameEditor reads its model through this controller on every paint, so whatever model is set
 * here is what the editor draws. The tool panel reaches the picked member through
 * diagramsInteractionController, which is created once with the controller.
 */
using jalrofen.adts;
using jalrofen.app;
using jalrofen.app.services.ftr;
using jalrofen.system;
using jalrofen.utils;
using jalrofen.vectors;
using ixsavo.app;
using ixsavo.app.services.firebase_services;
using ixsavo.collections;
using ixsavo.model.design;
using ixsavo.model.design.convert;
using ixsavo.model.frame;
using ixsavo.view.design.casespanel;
using ixsavo.view.design.controller;
using ixsavo.view.design.usage.keyboard;

namespace ixsavo.view.design.frame {
  internal class FrameDesignViewController {
    private user_context userContextValue;

    public string collection { get; }

    public user_context userContext {
      get => userContextValue;
      set => userContextValue = value;
    }

    /// <summary>
    /// Public field that FrameEditor's model property reads with no null check, so it must be set
    /// before the editor paints.
    /// </summary>
    public FrameDesignFile model;

    private BeamDesignViewController beamDesignViewControllerValue;

    public BeamDesignViewController beamDesignViewController {
      set => beamDesignViewControllerValue = value;
    }

    /// <summary>
    /// Write-only flags; their values land in the private fields declared after
    /// propagateBeamsToPanel.
    /// </summary>
    public bool displayingToolPanel {
      set => displayingToolPanelValue = value;
    }

    public bool isNumpadMode {
      set => isNumpadModeValue = value;
    }

    /// <summary>
    /// Takes arrays of beam_cell_view_data, the same type receiveProps accepts.
    /// </summary>
    public readonly ThrottledAction<beam_cell_view_data[]> propagateBeamsToPanel;
    private bool displayingToolPanelValue;
    private bool isNumpadModeValue;

    public void load(string id) {
    }

    /// <summary>
    /// Each end of the connection is given as a beam id paired with a translation vector.
    /// </summary>
    public void addConnection((string beam, Vector translation)a, (string beam, Vector translation)b) {
    }

    private void _propagateBeamsToPanel(FrameDesignFile model) {
    }

    public void navigateToBeam(jalrofen.utils.FocusContext focusContext, frame_connection connection) {
    }

    public void commitAndSave(FrameDesignFile newModel) {
    }

    public void clearAllFocus() {
    }

    public void editUndo() {
    }

    public void editRedo() {
    }

    // What the frame editor's tool panel asks of the controller.
    /// <summary>The member picked in the editor, as the tool panel reads it.</summary>
    public FrameInteractionController diagramsInteractionController { get; } = new FrameInteractionController();

    public void receiveProps(beam_cell_view_data[] cells) {
    }

    public void receiveSelectedBeam() {
    }
  }
}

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
  internal partial class FrameDesignViewController {
    private user_context userContextValue;

    public string collection { get; } = "frame-design";

    public user_context userContext {
      get => userContextValue;
      set => userContextValue = value;
    }

    public FrameDesignFile model;

    private BeamDesignViewController beamDesignViewControllerValue;

    public BeamDesignViewController beamDesignViewController {
      set => beamDesignViewControllerValue = value;
    }

    public bool displayingToolPanel {
      set => displayingToolPanelValue = value;
    }

    public bool isNumpadMode {
      set => isNumpadModeValue = value;
    }

    public readonly ThrottledAction<beam_cell_view_data[]> propagateBeamsToPanel;
    private bool displayingToolPanelValue;
    private bool isNumpadModeValue;

    public void load(string id) {
      model = userContextValue.persistenceService.loadObject<FrameDesignFile>(userContextValue, collection, id, null);
    }

    public void addConnection((string beam, Vector translation)a, (string beam, Vector translation)b) {
      var nodes = new System.Collections.Generic.List<frame_node>(model.nodes ?? new frame_node[0]);
      frame_node end((string beam, Vector translation) e) {
        foreach (var n in nodes) if (n.id == e.beam) return n;
        var node = new frame_node { id = System.Guid.NewGuid().ToString("N"), location = new Vector(e.translation.x, e.translation.y) };
        nodes.Add(node);
        return node;
      }
      frame_node nodeA = end(a), nodeB = end(b);
      var connection = new frame_connection { id = System.Guid.NewGuid().ToString("N"), nodeA = nodeA.id, nodeB = nodeB.id };
      beams[connection.id] = memberDesign(connection.id, System.Math.Sqrt(System.Math.Pow(nodeB.location.x - nodeA.location.x, 2) + System.Math.Pow(nodeB.location.y - nodeA.location.y, 2)));
      commitAndSave(model with { previous = model.revision, revision = ((int.TryParse(model.revision, out var r) ? r : 0) + 1).ToString(), nodes = nodes.ToArray(), connections = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Append(model.connections ?? new frame_connection[0], connection)) });
      solve();
    }

    private void _propagateBeamsToPanel(FrameDesignFile model) {
    }

    public void navigateToBeam(jalrofen.utils.FocusContext focusContext, frame_connection connection) {
    }

    public void commitAndSave(FrameDesignFile newModel) {
      model = newModel;
      ixsavo.api.DesignFileDaoService.save(newModel, userContextValue);
    }

    public void clearAllFocus() {
    }

    public void editUndo() {
    }

    public void editRedo() {
    }
  }
}

using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.numerics;
using ixsavo.model.design;
using ixsavo.model.frame;
using ixsavo.solve;
using ixsavo.view.design.casespanel;

namespace ixsavo.view.design.frame {
  // The frame's members and their solution: each member (connection) is the stored beam design with the connection's id,
  // whose material, section and loads the frame stiffness model takes (FrameAnalysisFrontEnd).
  partial class FrameDesignViewController {
    readonly Dictionary<string, IBeamSetupModel> beams = new Dictionary<string, IBeamSetupModel>();

    /// <summary>The frame as last solved (displacements, reactions, member end forces); null while a member has no material or section or the supports do not hold the frame.</summary>
    public ixtaro.framer.model result { get; private set; }

    /// <summary>The member picked in the editor, as the tool panel reads it.</summary>
    public FrameInteractionController diagramsInteractionController { get; } = new FrameInteractionController();

    /// <summary>The beams the tool panel lists: their designs are the members'.</summary>
    public void receiveProps(beam_cell_view_data[] cells) {
      foreach (var cell in cells)
        if (cell.beamModel != null) beams[cell.connection.id] = cell.beamModel;
    }

    /// <summary>The tool panel shows the selected member: its loads are the ones edited.</summary>
    public void receiveSelectedBeam() {
      var selected = diagramsInteractionController.selectedBeam.edm_cross_section_variables;
      diagramsInteractionController.selectedLoadController.loadCaseVM = selected.Length > 0 ? selected[0].beamModel : null;
    }

    /// <summary>Selects the member with the id (none for null).</summary>
    public void selectConnection(string id) {
      var cells = (model.connections ?? new frame_connection[0]).Where(c => c.id == id)
        .Select(c => new beam_cell_view_data { connection = c, beamModel = beamOf(c.id) }).ToArray();
      diagramsInteractionController.select(cells);
    }

    /// <summary>Solves the frame with the frame stiffness model.</summary>
    public void solve() {
      foreach (var c in model.connections ?? new frame_connection[0])
        beamOf(c.id);
      try {
        result = FrameAnalysisFrontEnd.IterateSolve(model, beams);
      }
      catch (Exception e) when (e is ArgumentException || e is InvalidOperationException) {
        result = null; // a member without material or section, or a frame not yet held (a mechanism)
      }
    }

    IBeamSetupModel beamOf(string connectionId) {
      if (!beams.ContainsKey(connectionId))
        beams[connectionId] = userContextValue.persistenceService.loadObject<BeamAnalysisFile>(userContextValue, "design", connectionId, null);
      return beams[connectionId];
    }

    /// <summary>A new member's beam design, stored: its length, and the material and section of the latest stored design that has both.</summary>
    BeamAnalysisFile memberDesign(string id, double length) {
      var persistence = userContextValue.persistenceService;
      var recent = persistence.listAllKeysSortedByTime(userContextValue, "design")
        .Select(key => persistence.loadObject<BeamAnalysisFile>(userContextValue, "design", key, null))
        .FirstOrDefault(d => d != null && d.material != null && d.crossSection != null);
      var design = new BeamAnalysisFile {
        id = id, revision = "1", version = BeamAnalysisFile.currentVersion, beamLength = new value_with_units(length, LengthUnits.Meter.key),
        material = recent?.material, crossSection = recent?.crossSection,
        pointLoads = new HashSet<ixsavo.model.design.loads.LoadModel>(), distributedLoads = new HashSet<ixsavo.model.design.loads.LoadModelEx>(), supports = new HashSet<ixsavo.model.design.loads.ConstraintModel>(),
      };
      persistence.storeObject(userContextValue, "design", design, false, true);
      return design;
    }
  }
}

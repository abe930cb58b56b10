using System.Collections.Generic;
using jalrofen.app;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.design.controller;

namespace ixsavo.view.controller.edit
{
    /// <summary>Edits the design as one step of its undo history.</summary>
    class BeamDesignEditController
    {
        readonly UndoHistoryController history;

        public BeamDesignEditController(UndoHistoryController history)
        {
            this.history = history;
        }

        public BeamAnalysisFile model { get; set; }
        public user_context userContext { get; set; }

        /// <summary>Takes all the loads off the beam (its supports stay).</summary>
        public void clearLoads()
        {
            if (model == null) return;
            var design = new BeamAnalysisFile(model) {
                pointLoads = new HashSet<LoadModel>(),
                distributedLoads = new HashSet<LoadModelEx>(),
            };
            history.pushEdit(model.revision, design);
        }
    }
}

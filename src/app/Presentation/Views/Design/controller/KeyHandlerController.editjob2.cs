using jalrofen.view;

namespace ixsavo.view.design.controller {
    partial class KeyHandlerController {
        /// <summary>The design screen's keys: C (copy) puts a copy of the beam's selected load or support on the beam.</summary>
        public bool onKeyDown(string characters, SpecialKey? key) {
            var beam = this.designViewController_.beamInteractionController;
            if(key != null || characters?.ToLowerInvariant() != "c" || beam.selectionAsLoadController == null) return false;
            beam.copyLoad(beam.selectionAsLoadController.Model);
            return true;
        }
    }
}

/*
 * Static helper whose one method takes a load or support controller together with its LoadView and
 * returns nothing.
 */
using jalrofen.config;
using ixsavo.model.design.loads;
using ixsavo.view.beam.loads;
using ixsavo.view.numpad;
using static ixsavo.app.FileProtectionUtils;

namespace ixsavo.view.beam.controller {
  internal static class LabelViewFactory {
    public static void createLabelViewModels(AbstractLoadOrSupportInteractionController controller, LoadView loadView) {
    }
  }
}

using beamer.common.render;
using jalrofen.drawing;
using jalrofen.vectors;

namespace ixsavo.model.design.beam.external_beam_drawing_model_link
{
    // Measures an on-beam label the way label_model draws it.
    internal static class beam_external_label
    {
        public static Vector measureLabel(label_model textModel, label_settings spec) => new Vector(textModel.width, textModel.height);
    }
}

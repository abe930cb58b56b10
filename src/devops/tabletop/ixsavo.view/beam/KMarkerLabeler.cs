namespace ixsavo.model.design.beam.external_beam_drawing_model_link
{
    // The spring-constant marker labels' helpers, named (using static) by SpringConstantLabelController.
    internal static class KMarkerLabeler
    {
    }
}

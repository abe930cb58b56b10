namespace ixsavo.view.beam.controller
{
    /// <summary>
    /// Two sets of values share this enum: Left, Center and Right, then the click targets. Switches
    /// should keep them apart.
    /// </summary>
    enum ClickTypes
    {
        Left,
        Center,
        Right,
        // What a click on a load or support view means: a distributed load, a point force, a support's
        // result, or nothing of its own (the beam's weight: the beam takes the click).
        distributed,
        concentratedForce,
        supportResult,
        notADirectlyClickableThingCheckTheBeam
    }
}

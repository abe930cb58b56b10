using jalrofen.numerics;

namespace ixsavo.view.beam.controller
{
    // What a label on a load, support or the beam's end edits: the length along the beam that it marks.
    internal class ThingOnABeamViewObject
    {
        public readonly beam_length_marker beam = new beam_length_marker();
    }
}

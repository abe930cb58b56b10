using System.Collections.Generic;
using jalrofen.numerics;

namespace ixsavo.view.beam.controller
{
    /// <summary>
    /// Stands for another product's results that this program does not compute: a truss solver's design model
    /// (bar safety factors, yield ("fluency") failures, warnings, why a design is read-only) and the beam's
    /// maximum shear stress. It holds only the members the beam view's result code reads and writes, empty or
    /// neutral (no failure, no warning, no reason), so that those branches show nothing.
    /// </summary>
    internal class OtherProductResults
    {
        // The neutral results read where another product's solver would give them.
        public static readonly OtherProductResults none = new OtherProductResults();

        public double compressive_safety_factor;
        public double tensile_safety_factor;
        public double[] geometric_safety_factor;
        public bool compressive_failure_occurred;
        public bool tensile_failure_occurred;
        public int fluency_failure_bending_input_index = -1;
        public value_with_units fluency_failure_bending_input_value;
        public double maximum_shear_stress_in_beam;
        public bool has_warnings;
        public string warning_text;
        public int why_is_atn2pi;
        public IEnumerable<(string, string)>[] why_is_ottonE0 = { new (string, string)[0] };

        // Where the beam view keeps them (BeamView.design_model).
        public value_with_units compress_bar_safety_factor;
        public value_with_units tension_bar_safety_factor;
        public value_with_units regret;
        public value_with_units maximum_iyield_field_bending_moment;
        public value_with_units maximum_0yield_field_bending_moment;
        public value_with_units? minimum_beam_length;
        public object stress_bar_color_by_index;
        public bool beam_configuration_is_valid;
        public bool isValid;
        public bool hasNumWarnings;
        public string airc_warning_message;
        public IEnumerable<(string, string)> whyIsottonReadOnly;
    }
}

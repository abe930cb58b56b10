using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.numerics;
using ixsavo.model.plots;

namespace ixsavo.view.design.controller {
    /// <summary>The stress limits over the section's height, by the kind of stress.</summary>
    class stress_limits {
        readonly limit_plot_vectors limits;
        public stress_limits(limit_plot_vectors limits) { this.limits = limits; }

        public NumericVector @for(string type) => type.StartsWith("shear") ? limits.verticalShearStrength : limits.vertialBendingStrength;
    }
}

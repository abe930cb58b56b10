using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using jalrofen.numerics;
using ixsavo.model.calculation;
using ixsavo.model.solver;

namespace ixsavo.model.design.loads
{
    // A support as the load editor (LoadEditView) shows it: its designation, and the reactions the last calculation
    // of its design found at it (a force up and a moment counterclockwise, as point loads at the support).
    partial class ConstraintModel
    {
        public const string STATIC_CONSTRAINT_DESIGNATION = "static_constraint";

        /// <summary>What the last calculation found at the support (none before one).</summary>
        [JsonIgnore]
        public constraint_results? reactions { get; set; }

        public LoadModel forceReaction() => reactions is constraint_results r ? new LoadModel { id = id, type = LoadType.Force, position = position, magnitude = new value_with_units(r.force, MeasurementType.Force) } : null;

        public LoadModel momentReaction() => reactions is constraint_results r ? new LoadModel { id = id, type = LoadType.Moment, position = position, magnitude = new value_with_units(r.moment, MeasurementType.Moment) } : null;

        public value_with_units? reactionForce() => forceReaction()?.magnitude;

        public value_with_units? reactionMoment() => momentReaction()?.magnitude;

        /// <summary>Gives each support the reactions the results found at it.</summary>
        public static void takeReactions(IEnumerable<ConstraintModel> supports, full_results results)
        {
            foreach (var support in supports ?? Enumerable.Empty<ConstraintModel>())
                support.reactions = results.reactions.constraintResults?.Where(c => c.constraintId == support.id).Cast<constraint_results?>().FirstOrDefault();
        }
    }
}

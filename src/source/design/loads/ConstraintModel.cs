using beamer.model.constraints;
using Newtonsoft.Json;
using jalrofen.numerics;
using System.Collections.Generic;
using System.Linq;
using ixsavo.model.calculation;
using ixsavo.model.solver;

namespace ixsavo.model.design.loads
{
    class ConstraintModel : SinglePointThingOnABeam, IThingOnABeam
    {
        private string _id;
        private string _type;
        private value_with_units _position;
        private unit_info _rightSideDisplayUnits;
        private value_with_units? _settlementY;
        private value_with_units? _springConstantY;
        public string id { get { return _id; } set { _id = value; } }
        public string type { get { return _type; } set { _type = value; } }
        [JsonIgnore]
        public value_with_units displayReferencePosition => _position;
        public value_with_units position { get { return _position; } set { _position = value; } }
        public unit_info rightSideDisplayUnits { get { return _rightSideDisplayUnits; } set { _rightSideDisplayUnits = value; } }
        public value_with_units? settlementY { get { return _settlementY; } set { _settlementY = value; } }
        public value_with_units? springConstantY { get { return _springConstantY; } set { _springConstantY = value; } }
        /// <summary>
        /// A spring constant of zero, in newtons per metre.
        /// </summary>
        public static value_with_units zeroSpringConstant { get; } = new value_with_units(0, ForceDensityUnits.NewtonPerMeter.key);

        // A support as the load editor (LoadEditView) shows it: its designation, and the reactions the last calculation
        // of its design found at it (a force up and a moment counterclockwise, as point loads at the support).
        public const string STATIC_CONSTRAINT_DESIGNATION = "static_constraint";

        /// <summary>What the last calculation found at the support (none before one).</summary>
        [JsonIgnore]
        public constraint_results? reactions { get; set; }

        /// <summary>
        /// Null until a calculation has set reactions. The load carries the support's id and
        /// position.
        /// </summary>
        public LoadModel forceReaction() => reactions is constraint_results r ? new LoadModel { id = id, type = LoadType.Force, position = position, magnitude = new value_with_units(r.force, MeasurementType.Force) } : null;

        public LoadModel momentReaction() => reactions is constraint_results r ? new LoadModel { id = id, type = LoadType.Moment, position = position, magnitude = new value_with_units(r.moment, MeasurementType.Moment) } : null;

        /// <summary>
        /// Null when no calculation has run yet.
        /// </summary>
        public value_with_units? reactionForce() => forceReaction()?.magnitude;

        public value_with_units? reactionMoment() => momentReaction()?.magnitude;

        /// <summary>Gives each support the reactions the results found at it.</summary>
        public static void takeReactions(IEnumerable<ConstraintModel> supports, full_results results)
        {
            // A null list is skipped. The cast to nullable gives a support with no matching result
            // null rather than a zero-valued struct; if ids repeat, the first match wins.
            foreach (var support in supports ?? Enumerable.Empty<ConstraintModel>())
                support.reactions = results.reactions.constraintResults?.Where(c => c.constraintId == support.id).Cast<constraint_results?>().FirstOrDefault();
        }
    }
}

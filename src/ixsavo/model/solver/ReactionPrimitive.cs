using jalrofen.numerics;

namespace ixsavo.model.solver {

    /// <summary>The values <see cref="ReactionPrimitive.loadType"/> takes.</summary>
    internal static class LoadTypes {
        public const string MOMENT = "momentApplied";
        public const string FORCE = "forceApplied";
        public const string DISTRIBUTED = "distributedLoad";
        /// <summary>A <see cref="ShapeFunction"/>: the slope and deflection a span starts with.</summary>
        public const string SHAPE_FUNCTION = "shapeFunction";
    }

    /// <summary>
    /// A load on the beam, or a reaction (the solver gives support reactions and span end forces in the same form).
    /// Sign conventions, the same for loads and reactions: x from the left end; forces and distributed loads
    /// positive UPWARD (a gravity load is negative); moments positive COUNTERCLOCKWISE.
    /// <list type="bullet">
    /// <item>forceApplied: <see cref="Value"/> at <see cref="Position"/>.</item>
    /// <item>momentApplied: <see cref="Value"/> at <see cref="Position"/>.</item>
    /// <item>distributedLoad: intensity (force per length) <see cref="Value"/> at <see cref="Position"/> varying
    /// linearly to <see cref="ValueB"/> at <see cref="PositionB"/> (uniform: ValueB = Value; see <see cref="uniform"/>).</item>
    /// </list>
    /// </summary>
    internal class ReactionPrimitive {
        public string loadId;
        public int? subProblemIndex;
        public string loadType;  //                  'momentApplied' | 'forceApplied' | 'distributedLoad'
        /// <summary>For a point load at a constraint between two spans: true puts it on the span to the left
        /// (at its right end), false on the span to the right (at its left end). Results are the same.</summary>
        public bool onLeftSegment;
        public bool isBeamWeight;

        public NumericValue Value;  //        eg, if Q is uniform, Q = 200 lb/ft --> Value = 200
        public double Position = 0; //           eg, Q is applied between x = 1 and x = 12 --> Position = 1
        public NumericValue ValueB;
        public double PositionB = 0;

        public bool isForce => loadType == LoadTypes.FORCE;
        public bool isMoment => loadType == LoadTypes.MOMENT;
        public bool isDistributed => loadType == LoadTypes.DISTRIBUTED;

        /// <summary>The resultant force (upward positive).</summary>
        public double resultantForce {
            get {
                // A moment carries no force. For a distributed load the result is the trapezoid
                // area: 2 at x = 0 rising to 4 at x = 3 gives 0.5·(2+4)·3 = 9.
                if (isForce) return Value.value;
                if (isDistributed) return 0.5 * (Value.value + ValueB.value) * (PositionB - Position);
                return 0;
            }
        }

        /// <summary>The moment (counterclockwise positive) of this load about the point x = <paramref name="x0"/>.</summary>
        public double momentAbout(double x0) {
            // The lever arm is Position − x0. A force of 10 at x = 3, taken about x0 = 1, gives
            // 20, counterclockwise for an upward force to the right.
            if (isForce) return Value.value * (Position - x0);
            // A couple has the same moment about every point.
            if (isMoment) return Value.value;
            if (isDistributed) {
                // k is the slope of the intensity. A load of zero length gets k = 0, and since L =
                // 0 its moment is also 0. Example: a uniform load of 2 from x = 1 to x = 3 about x
                // = 0 gives 2·(2+2) = 8, which is the resultant 4 times the centroid 2.
                double L = PositionB - Position, qa = Value.value, k = L > 0 ? (ValueB.value - qa) / L : 0, d = Position - x0;
                // integral over t in [0,L] of (qa + k t) (d + t)
                return qa * (d * L + L * L / 2) + k * (d * L * L / 2 + L * L * L / 3);
            }
            return 0;
        }

        /// <summary>Intensity of a distributed load at x (linear between the two positions).</summary>
        public double intensityAt(double x) {
            double L = PositionB - Position;
            // A range of zero or reversed length returns the start value, which also keeps the
            // division away from zero.
            if (L <= 0) return Value.value;
            // x is not clamped, so outside the range the line is extended. For example, 2 at x = 0
            // rising to 4 at x = 4 gives 2.5 at x = 1.
            return Value.value + (ValueB.value - Value.value) * (x - Position) / L;
        }

        /// <summary>
        /// MemberwiseClone keeps the runtime type, so cloning a ShapeFunction gives a
        /// ShapeFunction, with its fields copied shallowly.
        /// </summary>
        public virtual ReactionPrimitive clone() => (ReactionPrimitive)MemberwiseClone();

        /// <summary>
        /// Point loads set the B fields equal to the start fields, so they read as a range of zero
        /// length.
        /// </summary>
        public static ReactionPrimitive force(double position, double value, string id = null)
            => new ReactionPrimitive { loadType = LoadTypes.FORCE, Position = position, PositionB = position, Value = value, ValueB = value, loadId = id };
        public static ReactionPrimitive moment(double position, double value, string id = null)
            => new ReactionPrimitive { loadType = LoadTypes.MOMENT, Position = position, PositionB = position, Value = value, ValueB = value, loadId = id };
        public static ReactionPrimitive uniform(double from, double to, double intensity, string id = null)
            => new ReactionPrimitive { loadType = LoadTypes.DISTRIBUTED, Position = from, PositionB = to, Value = intensity, ValueB = intensity, loadId = id };
        public static ReactionPrimitive linear(double from, double intensityFrom, double to, double intensityTo, string id = null)
            => new ReactionPrimitive { loadType = LoadTypes.DISTRIBUTED, Position = from, PositionB = to, Value = intensityFrom, ValueB = intensityTo, loadId = id };

        public override string ToString() => isDistributed
            ? $"{loadType}({loadId}) {Value}@{Position}..{ValueB}@{PositionB}"
            : $"{loadType}({loadId}) {Value}@{Position}";
    }
}

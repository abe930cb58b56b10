using System;
using System.Collections.Generic;

namespace ixsavo.model.solver {

    /// <summary>
    /// The names of the constraint types the solver knows (<see cref="ConstraintPrimitive.ConstraintType"/>).
    /// Matching ignores case, '_', '-' and spaces, and a trailing "support"/"_support".
    /// </summary>
    internal static class ConstraintTypes {
        /// <summary>Roller / simple support: the deflection is held (at minus the settlement), rotation free.</summary>
        public const string SIMPLE = "simple_support";
        /// <summary>Fixed (clamped) support: deflection held (at minus the settlement) and rotation held at 0.</summary>
        public const string FIXED = "fixed_support";
        /// <summary>Hinged (pinned) support: holds deflection (and the horizontal, which a beam under transverse
        /// loads does not use), rotation free: for the beam it acts as a simple support.</summary>
        public const string HINGE = "hinge_support";
        /// <summary>Vertical spring support of constant <see cref="ConstraintPrimitive.springConstant"/>
        /// (force per length); its base settles by the settlement.</summary>
        public const string SPRING = "spring_support";
        /// <summary>Gerber joint: an internal hinge, no support; the moment is 0 there and the slope may break.</summary>
        public const string GERBER = "gerber";
        /// <summary>No constraint: a free end, added by the partitioner where the beam ends unsupported.</summary>
        public const string FLOATING = "floating";

        /// <summary>
        /// Null, empty or whitespace input gives SIMPLE. For example, " Fixed_Support" becomes
        /// "fixedsupport", then "fixed", then FIXED.
        /// </summary>
        public static string normalize(string type) {
            if (string.IsNullOrWhiteSpace(type)) return SIMPLE;
            var t = type.Trim().ToLowerInvariant().Replace("_", "").Replace("-", "").Replace(" ", "");
            // The length check keeps a bare "support" from being cut down to an empty string. It
            // then matches no case and throws.
            if (t.EndsWith("support") && t.Length > "support".Length) t = t.Substring(0, t.Length - "support".Length);
            switch (t) {
                case "simple": case "roller": case "simplysupported": return SIMPLE;
                case "fixed": case "clamped": case "fix": return FIXED;
                case "hinge": case "hinged": case "pin": case "pinned": return HINGE;
                case "spring": return SPRING;
                case "gerber": case "internalhinge": case "gerberhinge": case "gerberjoint": return GERBER;
                case "floating": case "free": case "none": return FLOATING;
                // An unknown name throws instead of falling back. Every member that reads
                // normalizedType throws with it, including ToString.
                default: throw new ArgumentException("unknown constraint type: " + type);
            }
        }
    }

    /// <summary>
    /// A constraint on the beam at <see cref="Location"/> (from the left end). Sign conventions: y up, so a
    /// settlement (<see cref="SettlementDelta"/>, positive downward, in length units) puts the support at
    /// y = -SettlementDelta.
    /// </summary>
    internal class ConstraintPrimitive {
        private string _constraintId;
        private int _subProblemIndex;
        private double _Location;
        private double _SettlementDelta;
        private double _springConstant;
        private double? _reduction;

        public ConstraintPrimitive() { }
        public string constraintId { get => _constraintId; set { _constraintId = value; } }
        /// <summary>One of <see cref="ConstraintTypes"/>.</summary>
        public string ConstraintType = "simple_support";
        /// <summary>Set by the partitioner: the sub-problem (span) that starts at this constraint; for the
        /// constraint at the right end of the beam, the last sub-problem.</summary>
        public int subProblemIndex { get => _subProblemIndex; set { _subProblemIndex = value; } }
        public double Location { get => _Location; set { _Location = value; } }
        /// <summary>Settlement, positive downward (length units).</summary>
        public double SettlementDelta { get => _SettlementDelta; set { _SettlementDelta = value; } }
        /// <summary>For a spring support: force per unit deflection.</summary>
        public double springConstant { get => _springConstant; set { _springConstant = value; } }
        /// <summary>Carried along, not used by the solver.</summary>
        public double? reduction { set { _reduction = value; } }

        /// <summary>Set by the partitioner when a Gerber joint stands at the same place as a support:
        /// the support also releases the moment (the slope may break there).</summary>
        public bool releasesMoment;
        /// <summary>Set by the partitioner: ids of other constraints at the same place merged into this one;
        /// this one carries their reaction.</summary>
        public List<string> mergedConstraintIds = new List<string>();

        /// <summary>
        /// The type is normalized on every read, so a change to ConstraintType takes effect at
        /// once.
        /// </summary>
        public string normalizedType => ConstraintTypes.normalize(ConstraintType);
        /// <summary>The deflection is held rigidly.</summary>
        public bool restrainsDeflection { get { var t = normalizedType; return t == ConstraintTypes.SIMPLE || t == ConstraintTypes.FIXED || t == ConstraintTypes.HINGE; } }
        public bool restrainsRotation => normalizedType == ConstraintTypes.FIXED;
        public bool isSpring => normalizedType == ConstraintTypes.SPRING;
        /// <summary>
        /// A support flagged releasesMoment also counts as a Gerber joint, except a fixed one,
        /// which keeps its rotation restrained.
        /// </summary>
        public bool isGerber => normalizedType == ConstraintTypes.GERBER || (releasesMoment && !restrainsRotation);
        /// <summary>Carries a reaction force (rigid or spring).</summary>
        public bool isSupport => restrainsDeflection || isSpring;
        /// <summary>The prescribed deflection (y up) of the support or of the spring's base.</summary>
        public double prescribedDeflection => -SettlementDelta;

        /// <summary>
        /// MemberwiseClone copies fields shallowly. The id list gets its own copy so that the clone
        /// can merge ids without changing the original.
        /// </summary>
        public ConstraintPrimitive clone() {
            var c = (ConstraintPrimitive)MemberwiseClone();
            c.mergedConstraintIds = new List<string>(mergedConstraintIds);
            return c;
        }

        /// <summary>
        /// A free end. The id may be left null.
        /// </summary>
        public static ConstraintPrimitive floating(double location, string id = null)
            => new ConstraintPrimitive { ConstraintType = ConstraintTypes.FLOATING, Location = location, constraintId = id };

        public override string ToString() => $"{normalizedType}@{_Location}" + (releasesMoment ? "+gerber" : "");
    }
}

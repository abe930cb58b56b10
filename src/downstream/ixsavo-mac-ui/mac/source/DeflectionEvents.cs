/*
 * String keys, each starting with "user-", for the beam and material properties a user enters.
 * They cover section properties, length, density, allowable and ultimate strengths, and the
 * deflection limit denominator.
 */
using jalrofen.app.view;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.vectors;
using ixsavo.app;
using ixsavo.app.view;
using jalrofen.app;
using ixsavo.osx.view.main;
using jalrofen.view;
using beamer.common.persist;
using jalrofen.persist.context;
using ixsavo.app.mediator;
using ixsavo.view.focus_context;
using ixsavo.view.nls;
using ixsavo.view.nls.view.osx;
using ixsavo.view.numpad;
using ixsavo.view.touch;
using ixsavo.view.integration;
using static jalrofen.app.number_display_formatting;

namespace ixsavo.view.app
{
    /// <summary>
    /// Static and holding only constants, so a key is always read by its name and never through an
    /// instance.
    /// </summary>
    internal static class DeflectionEvents
    {
        public const string moment_of_inertia = "user-moment-of-inertia";
        public const string area = "user-area";
        public const string elastic_modulus = "user-elastic-modulus";
        public const string unbraced_length = "user-unbraced-length";
        public const string density = "user-density";
        public const string allowable_strength = "user-allowable-strength";
        /// <summary>
        /// A key of its own, apart from allowable_strength, so negative bending can carry a value
        /// separate from the positive one.
        /// </summary>
        public const string allowable_negative_bending_strength = "user-allowable-negative-bending-strength";
        public const string allowable_strength_shear = "user-allowable-strength-shear";
        public const string ultimate_strength_tension = "user-ultimate-strength-tension";
        public const string ultimate_strength_compression = "user-ultimate-strength-compression";
        public const string ultimate_strength_shear = "user-ultimate-strength-shear";
        /// <summary>
        /// This key names only the denominator of the deflection limit, not the limit itself.
        /// </summary>
        public const string deflection_limit_denominator = "user-deflection-limit-denominator";
    }
}

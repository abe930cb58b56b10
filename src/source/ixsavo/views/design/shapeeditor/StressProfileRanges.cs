/*
 * Reduces a section's stress profiles to the minimum and maximum stresses that the plot captions
 * show, each as a pressure value. Shear comes from one profile. Normal stress merges the negative
 * and positive profiles. A profile with no y values counts as 0, and DoIt passes a pair's two
 * parts to a two-argument function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.numerics;
using ixsavo.model.plots;

namespace ixsavo.view.design.shapeeditor
{
    /// <summary>The ranges the stress plots' captions show, from the section's stress profiles.</summary>
    static class StressProfileRanges
    {
        static value_with_units stress(double v) => new value_with_units(v, MeasurementType.Pressure);

        extension(max_internal_stress_vertical_plots p)
        {
            public (value_with_units minimum_value_average_shear, value_with_units maximum_value_average_shear) minMaxStressMagnitude =>
                (stress(p.crossSectionShearStressProfile.y?.Min.value ?? 0), stress(p.crossSectionShearStressProfile.y?.Max.value ?? 0));

            // Example: a negative profile from -40 to 0 and a positive one from 0 to 35 give (-40,
            // 35); a positive profile with no data counts as 0 at both ends.
            public (value_with_units minimum_value_of_positive_and_negative_compression, value_with_units maximum_value_of_positive_and_negative_compression) minMaxCompressionTension =>
                (stress(Math.Min(p.crossSectionNormalStressProfileNeg.y?.Min.value ?? 0, p.crossSectionNormalStressProfilePos.y?.Min.value ?? 0)),
                 stress(Math.Max(p.crossSectionNormalStressProfileNeg.y?.Max.value ?? 0, p.crossSectionNormalStressProfilePos.y?.Max.value ?? 0)));
        }

        /// <summary>Applies <paramref name="f"/> to the pair's two parts.</summary>
        public static R DoIt<T1, T2, R>(this (T1, T2) pair, Func<T1, T2, R> f) => f(pair.Item1, pair.Item2);
    }
}

/*
 * Groups string constants used as icon text with a holder for app-wide service objects. AppIcons
 * exposes some icons as compile-time constants, each a one-character escaped string, and others as
 * static get-only properties with no initializer here. AppServices declares a static slot for a
 * shared instance and instance fields for a usage-metrics service and a persistence service. Its
 * public members are setter-only properties and a parameterless constructor.
 */
using jalrofen.services;
using System.Runtime.CompilerServices;

namespace jalrofen.app
{
    internal static class AppIcons
    {
        /// <summary>
        /// A const value is copied into each place that uses it when that code is compiled, unlike
        /// the static properties further down, which are read each time they are accessed.
        /// </summary>
        public const string arrowFromBottom = "\uF342";

        public const string plus = "\uF067";

        public const string loadIcon = "\uF175";
        public const string material = "\uF576";

        public const string help = "\uF059";

        public const string loadCases = "\uF5FD";

        /// <summary>
        /// A get-only auto-property like this can only be given a value by an initializer or by the
        /// static constructor of AppIcons; without either it reads as null.
        /// </summary>
        public static string back { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public static string settings { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        public static string rotate { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public static string close { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public static string search { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public static string trash { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public static string chevronDown { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public static string chevronUp { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public static string export { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public static string verticalEllipsis { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public static string edit { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public static string undo { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public static string redo { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public static string crossSections { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public static string drawNew { [MethodImpl(MethodImplOptions.NoInlining)]get; }
    }


    /// <summary>
    /// A quick reference or link to some other platform wrapper or concretization, resolved somewhere
    /// else.
    /// </summary>
    internal class AppServices
    {

        /// <summary>
        /// Static, so one slot serves the whole process, unlike the two instance fields below.
        /// </summary>
        static AppServices _current;

        /// <summary>
        /// Instance fields, so each AppServices object keeps its own metrics and persistence
        /// references, while _current is shared by all of them.
        /// </summary>
        jalrofen.services.AppUsageMetricsService _metricsService;

        PersistenceService _persistenceService;

        public static AppServices Current { [MethodImpl(MethodImplOptions.NoInlining)]set { } }

        public jalrofen.services.AppUsageMetricsService metricsService { [MethodImpl(MethodImplOptions.NoInlining)]set { } }

        public PersistenceService persistenceService { [MethodImpl(MethodImplOptions.NoInlining)]set { } }


        /// <summary>
        /// Fields start as null after this runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AppServices() { }
    }
}

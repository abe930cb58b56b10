using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using jalrofen.util.logging;
using _mi = System.Runtime.CompilerServices.MethodImplOptions;

namespace jalrofen.polyfill {
    /// <summary>
    /// List helpers in the form the view code calls them: filtering, and debug logging of a message or of each element.
    /// </summary>
    internal static class ListPolyfill {
        [MethodImpl(_mi.NoInlining)]
        public static List<T> Filter<T>(this List<T> list, Predicate<T> keep) => list.FindAll(keep);

        [MethodImpl(_mi.NoInlining)]
        public static void debugMsg(this string message) => Logger.debug(message);

        [MethodImpl(_mi.NoInlining)]
        public static void debugEach<T>(this List<T> list) {
            foreach (var element in list)
                Logger.debug(Convert.ToString(element));
        }
    }
}

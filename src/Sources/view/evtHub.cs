using System;
using System.Collections.Generic;
using jalrofen.vectors;

namespace jalrofen.view {
    /// <summary>
    /// The tracks in progress, one a mouse button (or touch): native views feed them the
    /// moves and ends of the presses that trackable views started.
    /// </summary>
    internal static class evtHub {
        class entry {
            public ITrackableView view;
            public track_event evt;
            public Vector start;
        }

        static readonly Dictionary<long, entry> tracks = new Dictionary<long, entry>();
        static entry current;

        /// <summary>
        /// Starts following the press of <paramref name="button"/> for <paramref name="view"/>.
        /// </summary>
        public static track_event track(nint button, ITrackableView view, Vector local, object handle) {
            var e = new track_event { handle = handle, local = local, delta = new Vector(0, 0) };
            current = tracks[button] = new entry { view = view, evt = e, start = local };
            return e;
        }

        /// <summary>
        /// Makes the track of <paramref name="button"/> the current one, now carried by <paramref name="handle"/>.
        /// Returns true when no track follows that button: there is nothing to deliver.
        /// </summary>
        public static bool updateByHandle(nint button, object handle) {
            if (!tracks.TryGetValue(button, out var t))
                return true;
            t.evt.handle = handle;
            current = t;
            return false;
        }

        public static void perform(Action<track_event, ITrackableView> action) {
            var t = current;
            if (t != null)
                action(t.evt, t.view);
        }

        public static void perform(Action<track_event, ITrackableView> action, Vector local) {
            var t = current;
            if (t == null)
                return;
            t.evt.local = local;
            t.evt.delta = local - t.start;
            action(t.evt, t.view);
        }

        public static void remove(nint button) {
            if (tracks.TryGetValue(button, out var t) && t == current)
                current = null;
            tracks.Remove(button);
        }
    }
}

using System;
using jalrofen.vectors;

namespace jalrofen.view {
    /// <summary>
    /// Where a track is: the native event behind it, the location in the view, and the move since its start.
    /// </summary>
    internal class track_event {
        public object handle;
        public Vector local;
        public Vector delta;
    }
}

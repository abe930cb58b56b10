using System;
using jalrofen.vectors;

namespace jalrofen.view {
    /// <summary>
    /// A portable view that follows a press of the mouse or a touch from its start to its end.
    /// Its native view starts the track; evtHub carries the moves and the end to it.
    /// </summary>
    internal interface ITrackableView {
        void _startTrackLocal(nint button, Vector local, Action<track_event> moved, Action<track_event> ended, object handle);
        void _moveTrackLocal(track_event e);
        void _endTrackLocal(track_event e);
        void _cancelTrackLocal(track_event e);
    }
}

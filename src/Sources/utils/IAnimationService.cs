using System;

namespace jalrofen.utils {
    /// <summary>
    /// Runs an object's animation, replacing the one it already has.
    /// </summary>
    internal interface IAnimationService {
    }
}

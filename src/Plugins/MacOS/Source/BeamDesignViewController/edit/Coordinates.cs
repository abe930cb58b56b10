/*
 * Holds one fixed point; clone records its copy in the shared copies map, so repeated cloning
 * within one pass returns the same copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.drawing;

namespace jalrofen.view.math
{
    class Coordinates : ICoordinatesNonModel
    {
        public point location { get; }

        public Coordinates(point location) { this.location = location; }

        public object clone(Dictionary<object, object> copies)
        {
            if (!copies.TryGetValue(this, out object copy))
                copies[this] = copy = new Coordinates(location);
            return copy;
        }
    }
}

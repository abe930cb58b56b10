using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.drawing;

namespace jalrofen.view.math
{
    /// <summary>A point a view draws (not a model's): where a section's view marks it.</summary>
    interface ICoordinatesNonModel
    {
        /// <summary>
        /// Where the view marks the point, in the view's drawing coordinates.
        /// </summary>
        point location { get; }
        /// <summary>A copy of its own (one per copy: copies maps what was copied to its copy).</summary>
        object clone(Dictionary<object, object> copies);
    }
}

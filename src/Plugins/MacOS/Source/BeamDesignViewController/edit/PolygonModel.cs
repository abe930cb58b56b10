using System.Collections.Generic;
using System.Linq;
using jalrofen.drawing;

namespace beamer.model.geometry
{
    /// <summary>A section as closed paths in internal length units (the outer boundary first, then its holes), turned clockwise.</summary>
    class PolygonModel
    {
        public string renderHint;
        public point[][] paths;
        public int degreesClockwiseRotation;

        /// <summary>A copy of its own (one per copy: copies maps what was copied to its copy).</summary>
        public T clone<T>(Dictionary<object, object> copies) where T : PolygonModel
        {
            if (!copies.TryGetValue(this, out object copy))
                copies[this] = copy = new PolygonModel { renderHint = renderHint, paths = paths?.Select(path => (point[])path.Clone()).ToArray(), degreesClockwiseRotation = degreesClockwiseRotation };
            return (T)copy;
        }
    }
}

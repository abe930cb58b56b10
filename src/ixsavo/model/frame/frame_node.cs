/*
 * Describes one frame node: its id, its location vector and three constraint flags, each settable
 * on its own. The worldPos getter returns the same stored vector as location, so setting location
 * moves worldPos too. A default node has all three flags false and no id.
 */
using jalrofen.numerics;
using jalrofen.vectors;

namespace ixsavo.model.frame {
    internal struct frame_node {
        private string _id;
        private Vector _location;
        private bool _constraintX;
        private bool _constraintY;
        private bool _rotationConstraintZ;

        public string id { get { return _id; } set { _id = value; } }
        public Vector location { get { return _location; } set { _location = value; } }
        // The node's place in the world, as the frame editor draws it.
        public Vector worldPos { get { return _location; } }
        public bool constraintX { get { return _constraintX; } set { _constraintX = value; } }
        public bool constraintY { get { return _constraintY; } set { _constraintY = value; } }
        public bool rotationConstraintZ { get { return _rotationConstraintZ; } set { _rotationConstraintZ = value; } }
    }
}

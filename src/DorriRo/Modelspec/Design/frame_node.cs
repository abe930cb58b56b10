using jalrofen.numerics;
using jalrofen.vectors;

namespace ixsavo.model.frame {
    internal struct frame_node {
        private string _id;
        private Vector _location;
        private bool _constraintX;
        private bool _constraintY;
        private bool _rotationConstraintZ;

        public string id { set { _id = value; } }
        public Vector location { set { _location = value; } }
        public bool constraintX { set { _constraintX = value; } }
        public bool constraintY { set { _constraintY = value; } }
        public bool rotationConstraintZ { set { _rotationConstraintZ = value; } }
    }
}

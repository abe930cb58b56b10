/*
 * Describes one frame member between two nodes, named by the nodeA and nodeB strings, with one
 * hinge flag for each end. Because it is a struct, it is copied on assignment, so a change made to
 * a copy never reaches the array element it came from.
 */
namespace ixsavo.model.frame {

    internal struct frame_connection {
        private string _id;
        private string _revision;
        private string _nodeA;
        private string _nodeB;
        private bool _hingeA;
        private bool _hingeB;

        public string id { get { return _id; } set { _id = value; } }
        public string revision { get { return _revision; } set { _revision = value; } }
        public string nodeA { get { return _nodeA; } set { _nodeA = value; } }
        public string nodeB { get { return _nodeB; } set { _nodeB = value; } }
        public bool hingeA { get { return _hingeA; } set { _hingeA = value; } }
        public bool hingeB { get { return _hingeB; } set { _hingeB = value; } }

        // The names the frame editor draws the connection by: its nodes, and whether each end is hinged.
        public string a { get { return _nodeA; } }
        public string b { get { return _nodeB; } }
        /// <summary>
        /// sA and sB are read-only views of the hinge fields, so setting hingeA or hingeB changes
        /// them as well.
        /// </summary>
        public bool sA { get { return _hingeA; } }
        public bool sB { get { return _hingeB; } }
    }
}

namespace ixsavo.model.frame {

    internal struct frame_connection {
        private string _id;
        private string _revision;
        private string _nodeA;
        private string _nodeB;
        private bool _hingeA;
        private bool _hingeB;

        public string id { set { _id = value; } }
        public string revision { set { _revision = value; } }
        public string nodeA { set { _nodeA = value; } }
        public string nodeB { set { _nodeB = value; } }
        public bool hingeA { set { _hingeA = value; } }
        public bool hingeB { set { _hingeB = value; } }
    }
}

using beamer.model.crosssection;

namespace ixsavo.model.design
{
    struct cross_section_reference : ILabeledShape
    {
        private string _designationId;
        private string _id;
        private string _revision;
        private string _designationSI;
        private string _designationUS;
        private string _designationEU;
        private double _rotation;
        public string designationId { set { _designationId = value; } }
        public string id { set { _id = value; } }
        public string revision { set { _revision = value; } }
        public string designationSI { set { _designationSI = value; } }
        public string designationUS { set { _designationUS = value; } }
        public string designationEU { set { _designationEU = value; } }
        public double rotation { set { _rotation = value; } }
    }
}

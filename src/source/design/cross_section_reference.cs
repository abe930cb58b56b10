/*
 * Points a design's geometry at a library section: designation key, record id and revision, its
 * designations in three unit systems, and how far it is turned.
 */
using beamer.model.crosssection;

namespace ixsavo.model.design
{
    /// <summary>
    /// As a struct held as a nullable value in geometry_model, it is copied on read, so a change
    /// means building a new geometry_model.
    /// </summary>
    struct cross_section_reference : ILabeledShape
    {
        private string _designationId;
        private string _id;
        private string _revision;
        private string _designationSI;
        private string _designationUS;
        private string _designationEU;
        /// <summary>
        /// BeamAnalysisFile rounds this to whole degrees with Math.Round, which rounds halves to
        /// even (2.5 gives 2, 3.5 gives 4).
        /// </summary>
        private double _rotation;
        public string designationId { get { return _designationId; } set { _designationId = value; } }
        public string id { get { return _id; } set { _id = value; } }
        public string revision { get { return _revision; } set { _revision = value; } }
        public string designationSI { get { return _designationSI; } set { _designationSI = value; } }
        public string designationUS { get { return _designationUS; } set { _designationUS = value; } }
        public string designationEU { get { return _designationEU; } set { _designationEU = value; } }
        public double rotation { get { return _rotation; } set { _rotation = value; } }
    }
}

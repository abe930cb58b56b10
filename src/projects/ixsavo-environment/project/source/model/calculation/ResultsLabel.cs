using jalrofen.drawing;
namespace ixsavo.view.beam
{
    /// <summary>
    /// One label of a result value in the beam view. belongsToObjectID ties it to its load or
    /// support.
    /// </summary>
    internal struct results_label
    {
        public string value;
        public bool isEmptyValue;
        public double? reactionResultSign; // null is no reaction result
        public bool isReadOnly; // Sometimes users can't edit the label because it's an auto param
        public bool isFirst; // the first of the labels of its object
        public int expectedLabelCount;
        /// <summary>
        /// The value with its units, next to the text in value.
        /// </summary>
        public jalrofen.numerics.value_with_units modelValue;
        public ModelValueType modelValueType;
        public object_id belongsToObjectID;

        // What the label's value is: a force (a reaction), a load, or a moment.
        public enum ModelValueType
        {
            FORCE,
            LOAD,
            MOMENT
        }

        // The load or support a result belongs to.
        public struct object_id
        {
            public string objectid;
        }
    }
}

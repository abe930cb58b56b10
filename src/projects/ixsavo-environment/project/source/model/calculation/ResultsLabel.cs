using jalrofen.drawing;
namespace ixsavo.view.beam
{
    public struct results_label
    {
        public string value;
        public bool isEmptyValue;
        public double? reactionResultSign; // null is no reaction result
        public bool isReadOnly; // Sometimes users can't edit the label because it's an auto param
    }
}

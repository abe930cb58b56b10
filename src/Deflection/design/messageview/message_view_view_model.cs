using jalrofen.drawing;

namespace ixsavo.view.design.messageview
{
    /// <summary>A message the design screen shows above its cards: its text, the icon beside it and the margin around both.</summary>
    struct message_view_view_model
    {
        public string message;
        public Bitmap icon;
        public double margin;
    }
}

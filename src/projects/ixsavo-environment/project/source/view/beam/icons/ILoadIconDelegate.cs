using System;
using jalrofen.drawing;

namespace ixsavo.view.beam.icons
{
    // The load or support whose icon is drawn: the label its magnitude shows, and its id.
    internal interface ILoadIconDelegate
    {
        string magnitudeRenderLabel { get; }
        string externalID { get; }
    }
}

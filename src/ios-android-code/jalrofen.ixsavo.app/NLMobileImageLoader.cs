using System.IO;
using jalrofen.app;

namespace jalrofen.ixsavo.app
{
    /// <summary>
    /// Loads the app's images from its bundled assets.
    /// </summary>
    class NLMobileImageLoader
    {
    }
}

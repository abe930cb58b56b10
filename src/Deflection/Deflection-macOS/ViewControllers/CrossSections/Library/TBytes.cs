using System.Linq;
using beamer.model.db;

namespace ixsavo.view.crosssections.library
{
    /// <summary>The categories the library's tabs show: W shapes, standard (C) channels, every channel.</summary>
    static class TBytes
    {
        public static class shape_type
        {
            public const string iw = "W";
            public const string standard_channel = "C";
            public const string c = SectionTypes.c_channel;
        }
    }
}

using System.Runtime.CompilerServices;

namespace jalrofen.drawing.svg
{
    /// <summary>
    /// Font families for SVG text whose Font names no family.
    /// </summary>
    class SvgIG : IG
    {
        public string FontFamily { [MethodImpl(MethodImplOptions.NoInlining)]
get; }
        public string FontFamilyBold { [MethodImpl(MethodImplOptions.NoInlining)]
get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
public SvgIG()
        {
            // SVG names the generic family and sets bold with font-weight
            FontFamily = "sans-serif";
            FontFamilyBold = "sans-serif";
        }
    }
}

namespace ixsavo.view.design.equations
{
    using static jalrofen.core.typealiases;

    partial class EquationsModuleView
    {
        /// <summary>The height of one equation row on the page: a line of the normal font with room for its subscripts.</summary>
        public static double equationRowHeight => 2 * fonts.normalFontHeight;
    }
}

/*
 * Holds layout metrics for an equations page, each scaled from the normal font height. With a font
 * height of 16, the header row is 20 high with a 6 margin below it. Each equation row is 32 high,
 * taken from EquationsModuleView so that the page and the module use one row height.
 */
namespace ixsavo.view.design.equations
{
    using jalrofen.app;
    using jalrofen.config;
    using jalrofen.core.config;
    using jalrofen.drawing;
    using jalrofen.drawing.functions;
    using jalrofen.vectors;
    using jalrofen.view.structuredtext;
    using ixsavo.model.equations;
    using static EquationsModuleView;
    using static jalrofen.core.typealiases;
    using static jalrofen.app.number_display_formatting;

    /// <summary>
    /// Render equations onto an equation design page, and compute associated layout metrics.
    /// </summary>
    static class EquationsPageRender
    {
        public static double headerRowHeight => fonts.normalFontHeight * 1.25;

        public static double headerBottomMargin => 0.375 * fonts.normalFontHeight;

        public static double rowHeight => equationRowHeight;

        public static void paint(IGraphics g, rectangle _frame, theme theme, LightweightUserUnitsFacade userUnits, number_display_formatting notation, bool usingAbsoluteCoords, (string, (string, SumArray), EquationPartition) v, int row) { }

        static void drawEquationRow(IGraphics g, double frameWidth, string equationCaption, Vector cursor, (string, SumArray) equationView, Font font, SolidBrush brush, LightweightUserUnitsFacade userUnits) { }
    }
}

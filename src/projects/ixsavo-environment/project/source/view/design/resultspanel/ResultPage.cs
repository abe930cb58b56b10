/*
 * A result page receives bottom ruler view models and vertical pointer results, redraws its
 * diagrams on demand, and clears interaction except for one given focusable view.
 */
using ixsavo.model.calculation;
using ixsavo.model.persistence.tables.design;
using ixsavo.model.plots;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.vectors;
using ixsavo.app;
using ixsavo.app.view;
using ixsavo.model.design;
using jalrofen.view;
using ixsavo.view.design.bottomruler;

namespace ixsavo.view.design.resultspanel
{
    interface ResultPage : IPortableView
    {
        void receiveProps(PlotsBottomRulerViewModel update);
        /// <summary>
        /// The parameter is nullable, so pages must accept null.
        /// </summary>
        void receiveProps(vertical_pointer_results? update);
        void invalidateDiagrams();
        void triggerClearInteractionConditionally(FocusableView excludedView);
    }
}

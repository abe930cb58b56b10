using System.Linq;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.design.editor
{
    internal partial class DesignContentScrollView
    {
        /// <summary>
        ///     The diagrams view laid over the diagram cards: a touch on the position ruler there moves it
        ///     (the design screen's diagrams controller).
        /// </summary>
        private DesignDiagramsView diagramsOverlay;

        private void addDiagramsOverlay()
        {
            if (_designViewController == null)
                return;
            diagramsOverlay = new DesignDiagramsView { controller = _designViewController.diagramsInteractionController };
            _designViewController.diagramsInteractionController.invalidateHook = diagramsOverlay.invalidate;
            addSubviews(diagramsOverlay);
        }

        /// <summary>
        ///     The overlay spans the diagram cards; the ruler spans it, in its own coordinates.
        /// </summary>
        private void layoutDiagramsOverlay()
        {
            var cards = new IPortableView[] { _shearDiagramView, _momentDiagramView, _slopeDiagramView, _deflectionDiagramView, _shearStressDiagramView, _topBendingStressDiagramView, _bottomBendingStressDiagramView }
                .Where(card => card != null).Select(card => card.frame).ToArray();
            if (diagramsOverlay == null || cards.Length == 0)
                return;
            double top = cards.Min(f => f.y), bottom = cards.Max(f => f.y + f.height);
            diagramsOverlay.frame = new rectangle(cards[0].x, top, cards[0].width, bottom - top);
            _designViewController.diagramsRulerFrame = new rectangle(0, 0, cards[0].width, bottom - top);
            _designViewController.diagramsView._layout(_designViewController.diagramsRulerFrame.Value);
        }
    }
}

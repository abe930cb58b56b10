/*
 * One call, named for starting or transferring numpad mode. It takes the view inside a scroll
 * view, an optional rectangle within that view, the label controller to edit and the focusable
 * view.
 */
using jalrofen.drawing;
using jalrofen.persist;
using jalrofen.vectors;
using ixsavo.model.plots;
using ixsavo.view.beam;
using beamer.common.persist;
using jalrofen.persist.context;
using jalrofen.app;
using ixsavo.model.design;
using ixsavo.model.plots.diagrams;
using ixsavo.view.design.contextmenu;
using ixsavo.view.design.numpad.diagrams;
using ixsavo.view.design.resultspanel;
using ixsavo.view.focus_context;
using ixsavo.view.numpad;
using jalrofen.view;
using ixsavo.view.beam.mouse;

namespace ixsavo.view.design.numpad
{
    interface GlobalNumpadController
    {
        void triggerStartOrTransferNumpadMode(APortableView viewWithinScrollview, rectangle? rectWithinView, BindableLabelController controller, FocusableView focusableView);
    }
}

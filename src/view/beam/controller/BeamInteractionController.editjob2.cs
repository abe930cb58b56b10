using System.Linq;
using jalrofen.view;
using ixsavo.model.design.loads;

namespace ixsavo.view.beam.controller
{
    partial class BeamInteractionController
    {
        // What was selected when the touch began (by id: an edit reloads the views), and the label the touch chose for the numpad (null: the selection's position).
        string touchStartSelection;
        BindableLabelController touchedLabel;

        void touchStarted()
        {
            this.touchStartSelection = this.view.selection?.Model.id;
            this.touchedLabel = null;
        }

        // A touch that stays on the selected thing turns to its other value: a support shows the change-type buttons,
        // a load's magnitude goes to the numpad. A touch on the beam's length label, or on a spring's stiffness, puts it in the numpad.
        void touchEnded(touch_args args)
        {
            var spring = this.view.loadViewList.Select(v => v.springMarker).FirstOrDefault(l => l?.Label.maybeHitRegion?.contains(args.location.x, args.location.y) == true);
            var again = spring == null && !this.hasDragged && this.touchStartSelection != null && this.touchStartSelection == this.view.selection?.Model.id ? this.view.selection : null;
            this.changeLoadTypeModeActive = again?.Model is ConstraintModel;
            this.touchedLabel = spring ?? (again != null ? (this.changeLoadTypeModeActive ? null : again.loadView.magnitudeMarker) : this.view.Selection == null ? this.view.beamLengthLabelAt(args.location) : null);
        }

        // In change-type mode, a touch on a change-type button gives the selected support that button's type.
        bool clickChangeTypeButton(touch_args args)
        {
            var button = this.view.changeConstraintTypeButtons.Buttons.FirstOrDefault(b => b.getPrimaryHitRegions().Any(r => r.contains(args.location.x, args.location.y)));
            button?.onClick?.Invoke();
            return button != null;
        }
    }
}

/*
 * Notes editor: one text view whose text is loaded from the beam model in onUpdateViewModel and
 * whose edits are forwarded to the controller's edit controller. Its height depends on device type
 * and focus, so touches and text changes each trigger a relayout.
 */
using jalrofen.view;
using jalrofen.drawing;
using ixsavo.view.design.controller;
using jalrofen.core.config;
using System.Runtime.CompilerServices;
using jalrofen.stringextensions;
using static ixsavo.view.appearance.general;

namespace ixsavo.view.design.editor
{
    class NotesView : APortableView
    {
        BeamDesignViewController controller;
        PortableTextView textView;

        public BeamDesignViewController designViewController { set => controller = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void create()
        {
            // Goes through the private notesTextView setter into textView. That field must be set
            // before addSubviews below receives it.
            notesTextView = new PortableTextView { placeholder = "Notes" };
            base.create();
            addSubviews(textView);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void style()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void wireEvents()
        {
            textView.onValueChanged = onTextChanged;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void unwireEvents()
        {
            textView.onValueChanged = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void touchesEnded(touch_args args)
        {
            textView.emitFocused();
            // Relays out right after focusing so that textboxHeight sees hasFocus. On a non-mobile
            // device the box grows from 0 to 80.
            LayoutSubviews();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LayoutSubviews()
        {
            // Inset by 16 on the top and on both sides. For example, a 375-wide view gives a
            // 343-wide box at (16, 16).
            textView.frame = new rectangle(vpadding, vpadding, frame.width - 2 * vpadding, textboxHeight);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void onTextChanged(string value)
        {
            controller.editController.handleNotesChanged(value);
            LayoutSubviews();
        }

        private PortableTextView notesTextView { set => textView = value; }

        private theme theme => AppTheme;

        /// <summary>
        /// Parsed as (isMobileDevice || hasFocus) ? 80 : 0. It needs controller set, or a null
        /// reference is dereferenced.
        /// </summary>
        private double textboxHeight => controller.isMobileDevice || textView.hasFocus ? 80 : 0;

        private double vpadding => 16;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void onUpdateViewModel()
        {
            // A null beam model sets the text to null instead of throwing.
            textView.Text = controller.beamModel?.notes;
        }
    }
}

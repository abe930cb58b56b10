using jalrofen.view;
using jalrofen.drawing;
using ixsavo.view.design.controller;
using jalrofen.core.config;
using System.Runtime.CompilerServices;
using jalrofen.stringextensions;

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
            base.create();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void style()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void wireEvents()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void unwireEvents()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void touchesEnded(touch_args args)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LayoutSubviews()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void onTextChanged(string value)
        {

        }

        private PortableTextView notesTextView { set => textView = value; }

        private theme theme => ThemeController.instance.currentTheme;

        private double textboxHeight => controller.isMobileDevice || textView.hasFocus ? 80 : 0;

        private double vpadding => 16;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void onUpdateViewModel()
        {

        }
    }
}

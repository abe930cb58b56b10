using System;
using System.Runtime.CompilerServices;
using jalrofen.core.config;
using CoreGraphics;
using Foundation;
using AppKit;
using _mi = System.Runtime.CompilerServices.MethodImplOptions;

namespace jalrofen.view.components {

    internal class Dropdown : LabelButtonUIViewEx {

        public (string, string)[] options { [MethodImpl(_mi.NoInlining)]set => this.label.options = value; }

        Action<string> valueSelected; public Action<string> onValueSelected { [MethodImpl(_mi.NoInlining)]set => valueSelected = value; }

        string currentValue = null; public string value { [MethodImpl(_mi.NoInlining)]set => currentValue = value; }

        theme theme { [MethodImpl(_mi.NoInlining)]get => LabelUITheme.Current; }

        [MethodImpl(_mi.NoInlining)]
        public override void create() {
            base.create();

            var theme = this.theme;

            this.label.align = AlignmentX.Center;

            this.init((lb)=>{
                this.label.position = new vectors.Vector(-theme.whitespaceHorizontal, 0);
                this._updateSubviews();
            });
        }

        [MethodImpl(_mi.NoInlining)]
        public override void style() {
            base.style();
            var theme = this.theme;
            this.label.font = theme.fonts.normal;
            this.label.textBrush = theme.getBrushOrText(style,"primary");
            this.label.backgroundBrush = theme.getBrushOrTransparent(style,"backgroundPrimary");
            this.label.border = theme.hasBrushOrText(style,"primaryBorder");

            this.backgroundBrush = theme.getBrushOrTransparent(style,"background");

            this.init();
        }

        [MethodImpl(_mi.NoInlining)]
        public override void wireEvents()
            => evtHub.wire(addHandlerLeftMouse, this.touched);

        [MethodImpl(_mi.NoInlining)]
        public override void unwireEvents()
            => evtHub.unwire(removeHandlerLeftMouse);

        [MethodImpl(_mi.NoInlining)]
        public void setValue(string value)
            => label.selected = value;

        [MethodImpl(_mi.NoInlining)]
        public Dropdown() : base() { }
    }
}

using System;
using System.Runtime.CompilerServices;
using jalrofen.core.config;
using CoreGraphics;
using Foundation;
using AppKit;
using _mi = System.Runtime.CompilerServices.MethodImplOptions;

namespace jalrofen.view.components {

    internal partial class Dropdown : LabelButtonUIViewEx {

        public (string, string)[] options { [MethodImpl(_mi.NoInlining)]set => this.DataSource = Array.ConvertAll(value, o => o.Item1); }

        Action<string> valueSelected; public Action<string> onValueSelected { [MethodImpl(_mi.NoInlining)]set => valueSelected = value; }

        string currentValue = null; public string value { [MethodImpl(_mi.NoInlining)]set => currentValue = value; }

        theme theme { [MethodImpl(_mi.NoInlining)]get => global::ixsavo.view.design.ThemeController.instance.currentTheme; }

        [MethodImpl(_mi.NoInlining)]
        public override void create() {
            base.create();

            var theme = this.theme;

            this.Text = this.selectedItem as string ?? this.Placeholder;

            this.nativeInit(()=>{
                this.TextColor = theme.textColor;
                this.invalidate();
            });
        }

        [MethodImpl(_mi.NoInlining)]
        public override void style() {
            base.style();
            var theme = this.theme;
            this.TextFont = theme.editableFont ?? this.TextFont;
            this.TextColor = this.PrimaryStyle.ForegroundColor ?? theme.textColor;
            this.selected_BackgroundColor = this.SelectedBackgroundColor;
            this.selected_TextColor = this.SelectedTextColor;

            this.BackgroundColor = this.UnselectedItemColor;

            this.invalidate();
        }

        [MethodImpl(_mi.NoInlining)]
        public override void wireEvents()
            => this.wireAction(this.touched);

        [MethodImpl(_mi.NoInlining)]
        public override void unwireEvents()
            => this.unwireAction(this.touched);

        [MethodImpl(_mi.NoInlining)]
        public void setValue(string value)
            => this.select(value);

        [MethodImpl(_mi.NoInlining)]
        public Dropdown() : base() { }
    }
}

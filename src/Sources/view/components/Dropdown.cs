using System;
using System.Runtime.CompilerServices;
using jalrofen.core.config;
using CoreGraphics;
using Foundation;
using AppKit;
using _mi = System.Runtime.CompilerServices.MethodImplOptions;
using jalrofen.drawing;

namespace jalrofen.view.components {

    internal class Dropdown : LabelButtonUIViewEx {

        /// <summary>
        /// Only the first string of each pair becomes an item's text, and the second is dropped.
        /// </summary>
        public (string, string)[] options { [MethodImpl(_mi.NoInlining)]set => this.DataSource = Array.ConvertAll(value, o => o.Item1); }

        Action<string> valueSelected; public Action<string> onValueSelected { [MethodImpl(_mi.NoInlining)]set => valueSelected = value; }

        /// <summary>
        /// This only stores the value. setValue is what selects an item and shows it.
        /// </summary>
        string currentValue = null; public string value { [MethodImpl(_mi.NoInlining)]set => currentValue = value; }

        theme theme { [MethodImpl(_mi.NoInlining)]get => LabelUITheme.Current; }

        [MethodImpl(_mi.NoInlining)]
        public override void create() {
            base.create();

            var theme = this.theme;

            // Shows the selected item, or the placeholder while no item is selected.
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
            // The primary style's foreground colour takes precedence over the theme's text colour.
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

        // The dropdown in the form the load editor sets it up (LoadEditView): its items, placeholder and colours; a click
        // opens the list of items at the dropdown, and picking one selects it.
        string[] dataSource = new string[0];
        /// <summary>The items the list offers.</summary>
        public string[] DataSource { get => dataSource; set { dataSource = value ?? new string[0]; invalidate(); } }

        /// <summary>The text shown while no item is selected.</summary>
        public string Placeholder { get; set; }

        public color UnselectedItemColor { get; set; }
        public color SelectedBackgroundColor { get; set; }
        public color SelectedTextColor { get; set; }
        public double CornerRadius { get; set; }
        public bool DisableShadows { get; set; }
        public bool ShinyItems { get; set; }
        public DropdownItemWidthPolicy WidthPolicy { get; set; }

        /// <summary>The view the dropdown is laid out in.</summary>
        public IPortableView parent { get; set; }

        /// <summary>Called with the dropdown when the user picks an item.</summary>
        public Action<Dropdown> onSelectionChanged { get; set; }

        /// <summary>The item selected (null: none).</summary>
        public object selectedItem { get; private set; }

        /// <summary>Shows the item as selected, without telling anyone.</summary>
        void select(string item) {
            selectedItem = item;
            // With no item, the placeholder text is shown.
            Text = item ?? Placeholder;
        }

        /// <summary>Opens the list of items at the dropdown.</summary>
        void touched(IPortableView sender) {
            var menu = new NSMenu();
            // A new menu is built on every open from the current DataSource. Each foreach
            // iteration has its own variable, so each handler picks its own item.
            foreach (var item in dataSource)
                menu.AddItem(new NSMenuItem(item, (s, e) => picked(item)));
            // Without a native NSView, no menu opens.
            if (nativeView is NSView view) {
                view.Menu = menu;
                // The point (0, height) is the view's top-left corner when the view is not
                // flipped, and its bottom-left corner when it is.
                menu.PopUpMenu(null, new CGPoint(0, view.Frame.Height), view);
            }
        }

        /// <summary>The user picked the item: it is selected and the listeners are told.</summary>
        void picked(string item) {
            // Selected first, so the listeners already see the new selectedItem.
            select(item);
            valueSelected?.Invoke(item);
            onSelectionChanged?.Invoke(this);
        }
    }
}

using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;
using ixsavo.view.crosssections.library;

namespace jalrofen.view
{
    /// <summary>A button of a menu or a panel's bar (the shape summary's select button).</summary>
    class MenuButton : PortableButton { }
}

namespace jalrofen.core.config
{
    /// <summary>A colour for each state of an item: passive, under the pointer (hover) and selected.</summary>
    struct one_or_many
    {
        public color hover, passive, selected;
        public sub_theme state(color foreground, System.Func<one_or_many, color> pick) => new sub_theme { foreground = foreground, background = pick(this) };
    }

    /// <summary>The palette item themes are written in.</summary>
    static class themes
    {
        public static class @base { public static readonly color allow = colors.SeaGreen, deny = colors.Crimson; }
        public static class surface { public static readonly color @null = colors.Transparent; }
        public static class content { public static readonly color white = colors.White, black = colors.Black; }
    }

    partial struct theme
    {
        /// <summary>A theme given as the item's colours per state (background, label, icon); it is the theme whose none, highlighted and selected states have them.</summary>
        public class android
        {
            public one_or_many color_item, color_item_label, color_item_icon;

            public static implicit operator theme(android t) => new theme
            {
                none = new sub_theme { background = t.color_item.passive, foreground = t.color_item_label.passive },
                highlighted = new sub_theme { background = t.color_item.hover, foreground = t.color_item_label.hover },
                selected = new sub_theme { background = t.color_item.selected, foreground = t.color_item_label.selected },
                iconStyle = new jalrofen.config.stylesheet { ForegroundColor = t.color_item_icon.passive },
            };
        }
    }
}

namespace ixsavo.view.summary
{
    partial class DeflectionShapeSummaryView
    {
        readonly soft_keyboard_layout softKeyboarding = new soft_keyboard_layout();

        /// <summary>Makes the select button, tagged, and adds it (making the summary's native view first when it has none yet).</summary>
        MenuButton AddPortableView(string tag)
        {
            var button = new MenuButton { Tag = tag };
            nativeInit(() => { });
            addSubviews(button);
            return button;
        }
    }
}

namespace ixsavo.view.crosssections.library
{
    static class soft_keyboard_layout_keep
    {
        /// <summary>Moves the view to (x, y), keeping its size.</summary>
        public static void position<N>(this soft_keyboard_layout layout, APortableView<N> view, double x, double y) where N : class, INativeView
        {
            if (view != null) layout.position(view, x, y, view.bounds[2], view.bounds[3]);
        }

        extension<N>(APortableView<N> view) where N : class, INativeView
        {
            public double x => view.bounds[0];
            public double y => view.bounds[1];
        }
    }
}

using System;
using System.Collections.Generic;
using beamer.model.crosssection;
using jalrofen.drawing;
using jalrofen.view;

namespace jalrofen.core.config
{
    partial struct theme
    {
        /// <summary>No override: the screens' current theme applies.</summary>
        public static theme None => default;
        public bool isDefault => Equals(default(theme));
    }

    static class LensThemeManager
    {
        public static theme currentTheme => jalrofen.view.controls.Singleton.inst.ixsavoTheme;
    }
}

namespace ixsavo.view.crosssections.library
{
    /// <summary>Fonts and spacing of the cross-section library's property rows.</summary>
    static partial class Deflection
    {
        public static partial class Scheme
        {
            public static Font SmallLabelFont => new Font("", 11);
            public static Font SmallBoldLabelFont => new Font("", 11, FontStyle.Bold, null);
            public static Font BoldLabelFont => new Font("", 13, FontStyle.Bold, null);
            public static Font BodyFont => new Font("", 13);
            public const double cellPadding = 8;
        }
    }

    /// <summary>The colour a section is tinted with for its material (steel, aluminium, timber, concrete).</summary>
    static class MaterialColors
    {
        public static color? ColorForMaterial(string material)
        {
            var m = material?.ToLowerInvariant() ?? "";
            return m.Contains("steel") ? colors.SteelBlue : m.Contains("alum") ? colors.Silver : m.Contains("timber") || m.Contains("wood") ? colors.BurlyWood : m.Contains("concrete") ? colors.DarkGray : (color?)null;
        }
    }

    /// <summary>The library screen's state (the section it shows), with listeners told when it changes.</summary>
    static class Web_app { public static readonly library_app context = new library_app(); }
    class library_app { public readonly library_store state = new library_store(); }
    class library_state { public readonly library_inputs Inputs = new library_inputs(); }
    class library_inputs { public readonly library_view_context CrossSectionsLibraryViewContext = new library_view_context(); }
    class library_view_context { public CrossSectionShapeModel CrossSectionBinding; }
    class library_store
    {
        public readonly library_state current = new library_state();
        readonly List<Action> listeners = new List<Action>();
        public library_store react => this;
        public void update(Action<library_state> change) { change(current); foreach (var l in listeners.ToArray()) l(); }
        public subscription nested<T>(Func<library_state, T> select, Action<T, Action> onChange)
        {
            subscription s = null;
            Action listener = () => onChange(select(current), () => s.unsubscribe());
            s = new subscription(() => listeners.Remove(listener));
            listeners.Add(listener);
            listener();
            return s;
        }
    }
    class subscription { readonly Func<bool> remove; public subscription(Func<bool> remove) => this.remove = remove; public bool unsubscribe() => remove(); }
    class subscription_list : List<subscription> { public void forEach(Action<subscription> a) => ForEach(a); }

    partial class PropertyView
    {
        double left, right, drawAlpha;
        double paddingLeft { set { left = value; padding = new Padding(0, right, 0, left); } }
        double paddingRight { set { right = value; padding = new Padding(0, right, 0, left); } }
    }

    partial class ShapeSummaryDiagramView
    {
        class double_click { public Action<IPortableView> command; public bool head; }
        readonly double_click dblClick = new double_click();
        readonly subscription_list subscriptions = new subscription_list();
        public ShapeSummaryDiagramView() { Action = v => dblClick.command?.Invoke(v); }
        void beamSpriteRotationAnimation(int degrees) { rotation = degrees; crossSectionView.startRotationAnimation(); }
    }
}

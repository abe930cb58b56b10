using System.Collections.Generic;
using System.Linq;
using beamer.crosssection.info;
using beamer.model.db;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.view;
using ixsavo.view.crosssections.library;

namespace jalrofen.core.config
{
    partial struct theme
    {
        public color list_separator => defaultGroupBoxStroke;
        public color headings => textColor;
    }
}

namespace jalrofen.config
{
    partial class LightweightUserUnitsFacade
    {
        /// <summary>The units each measurement is shown in (section moduli in the length magnitude's cube).</summary>
        public LightweightUserUnitsFacade(unit_info length, unit_info lengthMagnitude, unit_info area, unit_info force, unit_info moment, unit_info stress)
            : this(new Dictionary<string, unit_info> {
                [nameof(MeasurementType.Length)] = length, [nameof(MeasurementType.Volume)] = lengthMagnitude, [nameof(MeasurementType.Area)] = area,
                [nameof(MeasurementType.Force)] = force, [nameof(MeasurementType.Moment)] = moment, [nameof(MeasurementType.Pressure)] = stress }) { }
    }
}

namespace beamer.calc
{
    static class CalcUtil
    {
        /// <summary>The summary properties the section's row gives a value for (the ones an ASD design can use).</summary>
        public static HashSet<shape_property_key> get_properties_supported_in_asd_design(ShapeInfo shape) =>
            new HashSet<shape_property_key>(new[] { shape_property_key.rX, shape_property_key.rY, shape_property_key.rZ, shape_property_key.S1, shape_property_key.S2, shape_property_key.S3, shape_property_key.S4, shape_property_key.Z1, shape_property_key.Z2, shape_property_key.Z3, shape_property_key.Z4 }
                .Where(k => new ShapeSummaryBinding(shape, null, false, 0).value(k.getDescriptor()) != null));
    }
}

namespace beamer.common.model.unit
{
    static class UnitsU
    {
        public static jalrofen.config.LightweightUserUnitsFacade caree2_default() => jalrofen.config.LightweightUserUnitsFacade._default;
    }
}

namespace ixsavo.view.crosssections.library
{
    static class Fonts { public static class Layout { public static Font design_properties_panel_label => new Font("", 11, FontStyle.Bold, null); } }

    static class ShapeSummaryShorthands
    {
        extension(ShapeInfo shape)
        {
            public bool HasPolarItems => shape.getOptionalValue(shape_property_key.polar_radius_of_gyration) != null;
            /// <summary>Takes the other's values for the columns this section's row lacks.</summary>
            public void AssignSidePropertiesForON(ShapeInfo other) { if (other != null && other != shape) foreach (var kv in other.StringValues) if (!shape.StringValues.ContainsKey(kv.Key)) shape.put(kv.Key, kv.Value); }
        }

        extension(IPortableView view)
        {
            public double width => view.frame.Width;
            public double height => view.frame.Height;
            public IGraphics graphics => (view as PropertyView)?.graphics;
        }

        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<IGraphics, text_state> texts = new();
        class text_state { public Font font = new Font("", 11); public HorizontalAlignment alignment; public Pen pen = new Pen { Color = colors.Black, Width = 1 }; }
        static text_state state(IGraphics g) => texts.GetOrCreateValue(g);

        public static void setFont(this IGraphics g, Font font) => state(g).font = font;
        public static void setHorizontalTextAlignment(this IGraphics g, HorizontalAlignment a) => state(g).alignment = a;
        public static void setStrokeColor(this IGraphics g, color c) => state(g).pen.Color = c;
        public static void setStrokeWidth(this IGraphics g, double w) => state(g).pen.Width = w;
        public static void drawText(this IGraphics g, string text, point at) => g.DrawString(text ?? "", state(g).font, new SolidBrush(state(g).pen.Color), at.x, at.y, state(g).alignment, VerticalAlignment.Below);
        /// <summary>Fills (and with stroke, outlines) the rounded rectangle from topLeft to bottomRight.</summary>
        public static void fillRoundRect(this IGraphics g, point topLeft, point bottomRight, double radius, bool stroke)
        {
            g.fillRoundRect(topLeft.x, topLeft.y, bottomRight.x - topLeft.x, bottomRight.y - topLeft.y, 0);
            if (stroke) g.DrawRoundedRectangle(state(g).pen, topLeft.x, topLeft.y, bottomRight.x - topLeft.x, bottomRight.y - topLeft.y, radius);
        }
    }

    partial class ShapeSummaryPropertiesView
    {
        APortableView AddPortableView() { var v = new APortableView(); addSubviews(v); return v; }
        void setNeedsLayout() => relayout();

        T addRow<T>(DetailsViewPropertyView[] views, T view) where T : DetailsViewPropertyView
        {
            var free = System.Array.IndexOf(views, null);
            if (free >= 0) views[free] = view;
            addSubviews(view);
            view.detach = () => removeSubview(view);
            return view;
        }
        DetailsViewPropertyView addDetailsViewPropertyView(DetailsViewPropertyView[] views, shape_property_key key, ShapeSummaryBinding binding, HashSet<shape_property_key> supported) =>
            addRow(views, new DetailsViewPropertyView { propertyKey = key, StyleAsClickable = supported.Contains(key), IsBold = true });
        PropertyView addPropertyZoneView(DetailsViewPropertyView[] views, HashSet<shape_property_key> supported, shape_property_key key) =>
            addRow(views, new DetailsViewPropertyView { propertyKey = key, StyleAsClickable = false });

        void buttonSelected(DetailsViewPropertyView view) { ButtonSelectionHandler?.Invoke(view.property); checkSelectedInertiaButton(); }

        /// <summary>The rows of properties only some sections have (rz: single angles) are tappable only when the section has them.</summary>
        void refreshSrlAvailability(HashSet<shape_property_key> keys)
        {
            var supported = beamer.calc.CalcUtil.get_properties_supported_in_asd_design(model);
            foreach (var view in propertyViews ?? new DetailsViewPropertyView[0])
                if (view != null && keys.Contains(view.property)) view.button.isInteractive = supported.Contains(view.property);
        }
    }
}

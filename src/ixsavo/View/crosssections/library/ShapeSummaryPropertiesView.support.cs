using System;
using System.Collections.Generic;
using beamer.crosssection.info;
using beamer.model.crosssection;
using beamer.model.db;
using jalrofen.app;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.view;

namespace ixsavo.view.crosssections.library
{
    enum RotationType { Manual }
    enum CornerModelType { Standard }

    /// <summary>A summary property and the table property it reads for an unturned section (a quarter turn reads the other axis).</summary>
    readonly record struct property_descriptor(shape_property_key descriptor, string name, shape_property_key column, shape_property_key turnedColumn, MeasurementType type);

    /// <summary>A property as the summary shows it: its name, and its value as text in the user's units.</summary>
    readonly record struct property_description(property_descriptor descriptor, string name, string text);

    static class shape_property_key_descriptors
    {
        static readonly Dictionary<shape_property_key, property_descriptor> all = new Dictionary<shape_property_key, property_descriptor>();
        static void add(shape_property_key k, string name, shape_property_key x, shape_property_key y, MeasurementType t) => all[k] = new property_descriptor(k, name, x, y, t);
        static shape_property_key_descriptors()
        {
            add(shape_property_key.rX, "rx", shape_property_key.radius_of_gyration_xx, shape_property_key.radius_of_gyration_yy, MeasurementType.Length);
            add(shape_property_key.rY, "ry", shape_property_key.radius_of_gyration_yy, shape_property_key.radius_of_gyration_xx, MeasurementType.Length);
            add(shape_property_key.rZ, "rz", shape_property_key.radius_of_gyration_zz, shape_property_key.radius_of_gyration_zz, MeasurementType.Length);
            add(shape_property_key.S1, "Sx top", shape_property_key.elastic_section_modulus_xx, shape_property_key.elastic_section_modulus_yy, MeasurementType.Volume);
            add(shape_property_key.S2, "Sx bottom", shape_property_key.elastic_section_modulus_xx, shape_property_key.elastic_section_modulus_yy, MeasurementType.Volume);
            add(shape_property_key.S3, "Sy left", shape_property_key.elastic_section_modulus_yy, shape_property_key.elastic_section_modulus_xx, MeasurementType.Volume);
            add(shape_property_key.S4, "Sy right", shape_property_key.elastic_section_modulus_yy, shape_property_key.elastic_section_modulus_xx, MeasurementType.Volume);
            add(shape_property_key.Z1, "Zx top", shape_property_key.plastic_section_modulus_xx, shape_property_key.plastic_section_modulus_yy, MeasurementType.Volume);
            add(shape_property_key.Z2, "Zx bottom", shape_property_key.plastic_section_modulus_xx, shape_property_key.plastic_section_modulus_yy, MeasurementType.Volume);
            add(shape_property_key.Z3, "Zy left", shape_property_key.plastic_section_modulus_yy, shape_property_key.plastic_section_modulus_xx, MeasurementType.Volume);
            add(shape_property_key.Z4, "Zy right", shape_property_key.plastic_section_modulus_yy, shape_property_key.plastic_section_modulus_xx, MeasurementType.Volume);
        }
        public static property_descriptor getDescriptor(this shape_property_key key) =>
            all.TryGetValue(key, out var d) ? d : new property_descriptor(key, key.ToString(), key, key, MeasurementType.Length);
    }

    /// <summary>The summary's binding: a section (its table properties) turned degreesClockwise, shown in the user's units and notation.</summary>
    class ShapeSummaryBinding
    {
        public ShapeInfo ShapeInfo;
        public int rotation;
        public bool hasPolarItems;
        public number_display_formatting units;
        public LightweightUserUnitsFacade userUnits = LightweightUserUnitsFacade._default;

        public ShapeSummaryBinding() { }
        public ShapeSummaryBinding(ShapeInfo ShapeInfo, object design, bool hasPolarItems, int rotation) { this.ShapeInfo = ShapeInfo; this.hasPolarItems = hasPolarItems; this.rotation = rotation; }

        public static ShapeSummaryBinding FromModelBinding(ShapeSummaryBinding model, RotationType rotationType, CornerModelType cornerType, number_display_formatting units, LightweightUserUnitsFacade userUnits, double weldSize) =>
            new ShapeSummaryBinding(model.ShapeInfo, null, model.hasPolarItems, model.rotation) { units = units, userUnits = userUnits ?? LightweightUserUnitsFacade._default };

        /// <summary>The section's shape model (its outline from the row's dimensions), or null when there is none for its type.</summary>
        CrossSectionShapeModel shapeModel() { try { return ShapeInfo == null ? null : beamer.util.CrossSectionHelper.shapeModelFor(ShapeInfo); } catch (ArgumentException) { return null; } }

        /// <summary>
        /// The property's value in internal units, computed from the section's outline turned by the rotation (S per side
        /// from its extreme fibres, Z from the plastic neutral axes); the section's row gives rz, and every property of a
        /// section with no shape model (a quarter turn reading the other axis). Null when there is none.
        /// </summary>
        public double? value(property_descriptor d)
        {
            double? table(shape_property_key k) => ShapeInfo?.getOptionalValue(k)?.value;
            var model = shapeModel();
            if (model == null) return table(rotation % 180 == 0 ? d.column : d.turnedColumn);
            var p = model.calculateProperties(rotation);
            var t = p.total; var b = t.boundingRectangle; var c = p.area_props.centerOfMassInAbsoluteCoordinates;
            switch (d.descriptor)
            {
                case shape_property_key.rX: return t.radius_of_gyration_xx;
                case shape_property_key.rY: return t.radius_of_gyration_yy;
                case shape_property_key.rZ: return table(shape_property_key.radius_of_gyration_zz) ?? Math.Min(t.radius_of_gyration_xx ?? 0, t.radius_of_gyration_yy ?? 0);
                case shape_property_key.S1: return t.Ix / (b.Y + b.Height - c.y);
                case shape_property_key.S2: return t.Ix / (c.y - b.Y);
                case shape_property_key.S3: return t.Iy / (c.x - b.X);
                case shape_property_key.S4: return t.Iy / (b.X + b.Width - c.x);
                case shape_property_key.Z1: case shape_property_key.Z2: return model.calculatePlasticProperties(rotation).plastic_section_modulus_xx;
                case shape_property_key.Z3: case shape_property_key.Z4: return model.calculatePlasticProperties(rotation).plastic_section_modulus_yy;
                default: return table(d.column);
            }
        }

        public string text(property_descriptor d) => value(d) is double v ? userUnits.format(v, d.type, units, false) : "–";
    }

    /// <summary>Finds the summary's items: each property's description with its value.</summary>
    class SummaryItemsFinder
    {
        readonly ShapeSummaryBinding binding;
        public SummaryItemsFinder(ShapeSummaryBinding binding) => this.binding = binding;
        public property_description generatePropDescription(ShapeSummaryBinding model, shape_property_key key) { var d = key.getDescriptor(); return new property_description(d, d.name, model.text(d)); }
    }

    /// <summary>What a property view shows: a property of a binding, in a column of a width, aligned.</summary>
    readonly record struct PropertyViewProps(ShapeSummaryBinding binding, property_description description, double width, object units, HorizontalAlignment alignment);

    partial class PropertyView
    {
        public property_description descriptionSummary { get; private set; }
        public IGraphics graphics { get; private set; }
        public double y => bounds[1];
        HorizontalAlignment alignment;

        public void receivePropertyInfo(property_description info) { descriptionSummary = info; Caption = info.name; SubCaption = info.text; invalidate(); }
        public void receiveProps(PropertyViewProps props) { descriptionSummary = props.binding.ShapeInfo == null ? props.description : new SummaryItemsFinder(props.binding).generatePropDescription(props.binding, props.description.descriptor.descriptor); alignment = props.alignment; Caption = descriptionSummary.name; SubCaption = descriptionSummary.text; invalidate(); }
        public void setNeedsLayout() => relayout();
        public void setWidth(double width) { var b = bounds; bounds = new[] { b[0], b[1], width, b[3] }; }
        public void setOrigin(point origin) { var b = bounds; bounds = new[] { origin.x, origin.y, b[2], b[3] }; }
        public void offsetPortableOrigin(point origin) => setOrigin(origin);
        public override void paint(IGraphics g) { graphics = g; base.paint(g); }
    }

    /// <summary>The selectable face of a property row.</summary>
    class property_button
    {
        readonly DetailsViewPropertyView view;
        public property_button(DetailsViewPropertyView view) => this.view = view;
        public bool isSelected { set => view.setSelected(value); }
        public bool isInteractive { get => view.interactive; set => view.interactive = value; }
        public void unhover() => view.setHover(false);
        public void unwireEvents() => view.unwireEvents();
    }

    partial class DetailsViewPropertyView
    {
        internal bool interactive;
        public shape_property_key property => propertyKey;
        public property_button button => new property_button(this);
        public double opacity { set => alpha = value; }
        /// <summary>Runs when the row is tapped while it is interactive.</summary>
        public Action<DetailsViewPropertyView> offlineTapHandler { set => Action = _ => { if (interactive) value?.Invoke(this); }; }
        public void receiveProps(SummaryItemsFinder finder, ShapeSummaryBinding binding) => receivePropertyInfo(finder.generatePropDescription(binding, propertyKey));
        public void sendProps(double[] frame, double width) { bounds = frame; HeightConstraint = frame[3]; }
        internal Action detach;
        public void removeFromParent() { detach?.Invoke(); detach = null; }
    }
}

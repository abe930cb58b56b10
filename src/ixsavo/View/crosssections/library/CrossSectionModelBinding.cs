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
    /// <summary>The summary's binding: a section (its table properties) turned degreesClockwise, shown in the user's units and notation.</summary>
    class CrossSectionModelBinding
    {
        public ShapeInfo ShapeInfo;
        public int rotation;
        public bool hasPolarItems;
        public number_display_formatting units;
        public LightweightUserUnitsFacade userUnits = LightweightUserUnitsFacade._default;

        public CrossSectionModelBinding() { }
        public CrossSectionModelBinding(ShapeInfo ShapeInfo, object design, bool hasPolarItems, int rotation) { this.ShapeInfo = ShapeInfo; this.hasPolarItems = hasPolarItems; this.rotation = rotation; }

        public static CrossSectionModelBinding FromModelBinding(CrossSectionModelBinding model, RotationType rotationType, CornerModelType cornerType, number_display_formatting units, LightweightUserUnitsFacade userUnits, double weldSize) =>
            new CrossSectionModelBinding(model.ShapeInfo, null, model.hasPolarItems, model.rotation) { units = units, userUnits = userUnits ?? LightweightUserUnitsFacade._default };

        /// <summary>The section's shape model (its outline from the row's dimensions), or null when there is none for its type.</summary>
        CrossSectionShapeModel shapeModel() { try { return ShapeInfo == null ? null : beamer.util.CrossSectionHelper.shapeModelFor(ShapeInfo); } catch (ArgumentException) { return null; } }

        /// <summary>
        /// The property's value in internal units, computed from the section's outline turned by the rotation (S per side
        /// from its extreme fibres); the section's row gives rz, and every property of a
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
                default: return table(d.column);
            }
        }

        public string text(property_descriptor d) => value(d) is double v ? userUnits.format(v, d.type, units, false) : "–";
    }
}

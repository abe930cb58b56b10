/*
 * Maps each summary key to a descriptor: its label, the table column read at 0 or 180 degrees, the
 * column read when turned a quarter, and its measurement type. CrossSectionModelBinding reads
 * these columns for a section with no shape model, so rX turned 90 degrees reads the yy radius of
 * gyration.
 */
using System;
using System.Collections.Generic;
using beamer.crosssection.info;
using beamer.model.db;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.view;

namespace ixsavo.view.crosssections.library
{
    static class shape_property_key_descriptors
    {
        static readonly Dictionary<shape_property_key, property_descriptor> all = new Dictionary<shape_property_key, property_descriptor>();
        /// <summary>
        /// A later add for the same key replaces the earlier descriptor.
        /// </summary>
        static void add(shape_property_key k, string name, shape_property_key x, shape_property_key y, MeasurementType t) => all[k] = new property_descriptor(k, name, x, y, t);
        static shape_property_key_descriptors()
        {
            add(shape_property_key.rX, "rx", shape_property_key.radius_of_gyration_xx, shape_property_key.radius_of_gyration_yy, MeasurementType.Length);
            add(shape_property_key.rY, "ry", shape_property_key.radius_of_gyration_yy, shape_property_key.radius_of_gyration_xx, MeasurementType.Length);
            // rz reads the same column at any rotation.
            add(shape_property_key.rZ, "rz", shape_property_key.radius_of_gyration_zz, shape_property_key.radius_of_gyration_zz, MeasurementType.Length);
            add(shape_property_key.S1, "Sx top", shape_property_key.elastic_section_modulus_xx, shape_property_key.elastic_section_modulus_yy, MeasurementType.Volume);
            add(shape_property_key.S2, "Sx bottom", shape_property_key.elastic_section_modulus_xx, shape_property_key.elastic_section_modulus_yy, MeasurementType.Volume);
            add(shape_property_key.S3, "Sy left", shape_property_key.elastic_section_modulus_yy, shape_property_key.elastic_section_modulus_xx, MeasurementType.Volume);
            add(shape_property_key.S4, "Sy right", shape_property_key.elastic_section_modulus_yy, shape_property_key.elastic_section_modulus_xx, MeasurementType.Volume);
        }
        /// <summary>
        /// A key without an entry gets a fallback descriptor named from the enum. It reads its own
        /// column at any rotation and is typed as a length.
        /// </summary>
        public static property_descriptor getDescriptor(this shape_property_key key) =>
            all.TryGetValue(key, out var d) ? d : new property_descriptor(key, key.ToString(), key, key, MeasurementType.Length);
    }
}

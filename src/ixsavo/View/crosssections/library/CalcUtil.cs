using System.Collections.Generic;
using System.Linq;
using beamer.crosssection.info;
using beamer.model.db;
using jalrofen.numerics;
using ixsavo.view.crosssections.library;

namespace beamer.calc
{
    static class CalcUtil
    {
        /// <summary>The summary properties the section's row gives a value for (the ones an ASD design can use).</summary>
        public static HashSet<shape_property_key> get_properties_supported_in_asd_design(ShapeInfo shape) =>
            new HashSet<shape_property_key>(new[] { shape_property_key.rX, shape_property_key.rY, shape_property_key.rZ, shape_property_key.S1, shape_property_key.S2, shape_property_key.S3, shape_property_key.S4, shape_property_key.Z1, shape_property_key.Z2, shape_property_key.Z3, shape_property_key.Z4 }
                .Where(k => new CrossSectionModelBinding(shape, null, false, 0).value(k.getDescriptor()) != null));
    }
}

/*
 * Pairs the two results of one section calculation: the layer totals and the area properties. Both
 * members are structs, so reading total or area_props yields a copy. Changing a member of that
 * copy leaves this value untouched until the whole struct is assigned back.
 */
using jalrofen.drawing;
using jalrofen.vectors;
using System.Runtime.CompilerServices;

namespace beamer.model.calculation {

    /// <summary>
    /// Describes the area properties of a geometric shape.
    /// </summary>
    struct computed_shape_property_results {

        computed_layer_properties _layerTotalProps;

        computed_layer_area_properties _areaProps;

        public computed_layer_properties total {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _layerTotalProps; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _layerTotalProps = value; }
        }

        public computed_layer_area_properties area_props {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _areaProps; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _areaProps = value; }
        }
    }

}

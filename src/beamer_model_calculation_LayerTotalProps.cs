/*
 * Holds the totals of a section calculation: second moments about x and y, external perimeter,
 * bounding rectangle, extreme fibre distances, elastic section moduli and radii of gyration. Each
 * member is a plain field behind an unchecked get/set pair, so nothing here keeps the values
 * consistent with one another; whatever fills the struct must. In a default struct every nullable
 * member reads null while Ix and Iy read 0. An unset optional value can therefore be told from a
 * computed zero, but an unset second moment cannot.
 */
using jalrofen.drawing;
using jalrofen.vectors;
using System.Runtime.CompilerServices;

namespace beamer.model.calculation {

    /// <summary>
    /// Describes the total area of a geometric shape as an addition of layers.
    /// </summary>
    struct computed_layer_properties {
        
        /// <summary>
        /// Not nullable: a default struct reads 0 here, the same as a computed zero.
        /// </summary>
        double _Ix;

        double _Iy;

        /// <summary>
        /// Null means not set. It is kept apart from the area struct's perimeter, which is a plain
        /// double.
        /// </summary>
        double? _externalPerimeter;

        rectangle _boundingRectangle;

        /// <summary>
        /// The x and y members of each nullable pair are set separately, so one may hold a value
        /// while the other is still null; check HasValue on each before use.
        /// </summary>
        double? _extremeFiberDistanceX;

        double? _extremeFiberDistanceY;

        double? _elastic_section_modulus_x;

        double? _elastic_section_modulus_y;

        double? _radius_of_gyration_xx;

        double? _radius_of_gyration_yy;

        public double Ix {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _Ix; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { _Ix = value; }
        }

        public double Iy {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _Iy; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { _Iy = value; }
        }

        public double? externalPerimeter {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _externalPerimeter; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { _externalPerimeter = value; }
        }

        public rectangle boundingRectangle {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _boundingRectangle; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { _boundingRectangle = value; }
        }

        public double? extremeFiberDistanceX {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _extremeFiberDistanceX; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { _extremeFiberDistanceX = value; }
        }

        public double? extremeFiberDistanceY {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _extremeFiberDistanceY; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { _extremeFiberDistanceY = value; }
        }

        public double? elastic_section_modulus_x {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _elastic_section_modulus_x; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { _elastic_section_modulus_x = value; }
        }

        public double? elastic_section_modulus_y {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _elastic_section_modulus_y; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { _elastic_section_modulus_y = value; }
        }

        public double? radius_of_gyration_xx {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _radius_of_gyration_xx; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { _radius_of_gyration_xx = value; }
        }

        public double? radius_of_gyration_yy {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _radius_of_gyration_yy; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { _radius_of_gyration_yy = value; }
        }
    }

}

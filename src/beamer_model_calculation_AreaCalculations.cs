using jalrofen.drawing;
using jalrofen.vectors;
using System.Runtime.CompilerServices;

namespace beamer.model.calculation {
    /// <summary>
    /// Describes the area properties of a geometric shape.
    /// </summary>
    struct computed_layer_area_properties {

        /// <summary>
        /// Absolute coordinates: the centre of mass does not move when the cross section origin
        /// moves.
        /// </summary>
        Vector _centerOfMassInAbsoluteCoordinates;

		double _area;

		double _perimeter;
		bool _area1Isinvalid;

		/// <summary>
		/// Nullable, unlike the first flag, so a default instance holds null here, which is
		/// distinct from false.
		/// </summary>
		bool? _area2Isinvalid;

		/// <summary>
		/// Returns the center of mass of this shape in absolute coordinates (i.e. independent of the position of the cross section origin).
		/// </summary>
		public Vector centerOfMassInAbsoluteCoordinates {
            get { return _centerOfMassInAbsoluteCoordinates; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _centerOfMassInAbsoluteCoordinates = value;
            }
        }

        /// <summary>
        /// A default instance reads zero area and perimeter; nothing here checks sign or range.
        /// </summary>
        public double area {
            get { return _area; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _area = value;
            }
        }

		public double perimeter {
            get { return _perimeter; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _perimeter = value;
            }
        }

        public bool area1Flipped {
            get { return _area1Isinvalid; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _area1Isinvalid = value;
            }
        }
        public bool? area2Flipped {
            get { return _area2Isinvalid; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _area2Isinvalid = value;
            }
        }
    }

}

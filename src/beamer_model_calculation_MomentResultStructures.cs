/*
 * Two small value types for calculation results: one carries centroid, area and perimeter, the
 * other the second moments about x and y. Setters assign without checks. As structs they are
 * copied on every read through a property, so a change must be written back to the holder.
 */
using jalrofen.vectors;
using System.Runtime.CompilerServices;

namespace beamer.model.calculation {

    struct first_and_second_order_props {

        Vector _centerOfMass;

        double _area;
        double _perimeter;

        public Vector centerOfMass {
            get { return _centerOfMass; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _centerOfMass = value;
            }
        }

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
    }

    struct fourth_order_props {

        /// <summary>
        /// Defaults to 0 in a new struct; nothing here keeps it non-negative.
        /// </summary>
        double _Ix;

        double _Iy;

        public double Ix {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _Ix; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _Ix = value; }
        }

        public double Iy {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _Iy; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _Iy = value; }
        }
    }
}

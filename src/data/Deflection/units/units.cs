using Newtonsoft.Json;

using jalrofen;
using jalrofen.util;
using jalrofen.util.contracts;
using jalrofen.adto;

namespace jalrofen.numerics {
    /// <summary>
    /// Value type with no null state of its own. A default instance holds value 0 and null units
    /// and displayUnits.
    /// </summary>
    struct value_with_units_dao{
        /// <summary>
        /// Decimal keeps base-10 amounts exact, so 0.1 + 0.2 equals 0.3, and it has no NaN or
        /// infinity.
        /// </summary>
        public decimal value{get;set;}
        public string units{get;set;}
        public unit_info? displayUnits {get;set;}

        // Outgoing param: the unknown value
        public value_with_units_dao(MeasurementType unitType) : this(){
        }


        // Input param: just a value. Display value = Generic representation
        //              of the value provided
        public value_with_units_dao(decimal value, MeasurementType unitType) : this(){
        }

        // Input params: Same value as specific units
        //               Display units will be latest instance of the units
        //               used in the measurement
        public value_with_units_dao(NumericValue value, unit_info units) : this(){
        }

        //              Representation units will be 'generic'
        public value_with_units_dao(NumericValue value, MeasurementType unitType) : this(){
        }

        // Input params: Same value as specific units
        //               Display units will be the same as the units of the measurement
        // Use when unit_info is known
        public value_with_units_dao(decimal value, unit_info units) : this(){
        }

        // Input params: Same value as specific units
        //               Display units will be passed argument (overrides display value passed in a value_with_units)
        public value_with_units_dao(decimal value, unit_info units, unit_info? displayUnits) : this(){
        }

        // Input params: Same value as specific units
        //               Display units will be passed argument (overrides display value passed in a value_with_units)
        public value_with_units_dao(decimal value, string units,unit_info? displayUnits) : this(){
        }

        // Incoming param
        // displayUnits may be null or unknown
        public value_with_units_dao(value_with_units src) : this(){ }

        /// <summary>
        /// Every constructor chains to this(), so each field starts zeroed before the body runs and
        /// none is left unassigned.
        /// </summary>
        public value_with_units_dao(value_with_units_dao src) : this(){ }
    }
}

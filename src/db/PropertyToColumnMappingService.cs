/*
 * Maps section-table column names to the shape properties they hold, and each property to its
 * columns. The shared instance's constructor registers each property with its columns, unit key
 * and measurement type, then derives a column-to-property index from them; forColumn and
 * forProperty look up the two indexes. A property may be read from several columns, and one column
 * may serve several properties, in which case the column index keeps only one of them.
 */
using System.Collections.Generic;
using System.Linq;
using jalrofen.numerics;
using beamer.model.db;
using beamer.model.enums;
using beamer.model.store;

namespace beamer.db {
	internal class PropertyToColumnMappingService {
		/// <summary>
		/// Its constructor fills both indexes once; every lookup goes through this shared instance.
		/// </summary>
		public static readonly PropertyToColumnMappingService instance = new PropertyToColumnMappingService();

		/// <summary>
		/// Column name to the property it holds, derived from propertyKeyIndex by
		/// buildReverseIndex.
		/// </summary>
		private readonly Dictionary<string, PropertyInfo> columnKeyIndex = new Dictionary<string, PropertyInfo>();
		/// <summary>
		/// Property key to its columns and units, filled by add; a later entry with the same key
		/// replaces an earlier one.
		/// </summary>
		private readonly Dictionary<shape_property_key, PropertyInfo> propertyKeyIndex = new Dictionary<shape_property_key, PropertyInfo>();

		private PropertyToColumnMappingService() {
			// Text columns are marked isString and carry no unit; value columns carry their units'
			// key, and the property takes those units' measurement type, so all columns of one
			// property share a unit.
			ColumnInfo text(string column) => new ColumnInfo { column = column, isString = true };
			ColumnInfo us(string column, unit_info_data units) => new ColumnInfo { column = column, unitType = units.key };
			PropertyInfo texts(shape_property_key key, params string[] columns) =>
				new PropertyInfo { key = key, columns = columns.Select(text).ToArray() };
			PropertyInfo values(shape_property_key key, unit_info_data units, params string[] columns) =>
				new PropertyInfo { key = key, measurementType = units.measurementType, columns = columns.Select(c => us(c, units)).ToArray() };

			// the US (AISC) section tables, in inches and pounds
			add(new[] {
				texts(shape_property_key.type, "PROFILE, SERIES"),
				texts(shape_property_key.designation_fps, shape_db_column.tag),
				texts(shape_property_key.standard, shape_db_column.standard),
				texts(shape_property_key.material, shape_db_column.material),
				values(shape_property_key.weight, ForceDensityUnits.PoundPerFoot, shape_db_column.us_W),
				values(shape_property_key.area, AreaUnits.Inch, shape_db_column.us_A),
				values(shape_property_key.depth, LengthUnits.Inch, shape_db_column.us_d, shape_db_column.us_Ht, shape_db_column.us_OD),
				values(shape_property_key.width, LengthUnits.Inch, shape_db_column.us_bf, shape_db_column.us_B, shape_db_column.us_b, shape_db_column.us_OD),
				values(shape_property_key.flange_width, LengthUnits.Inch, shape_db_column.us_bf, shape_db_column.us_b),
				values(shape_property_key.inner_diameter, LengthUnits.Inch, shape_db_column.us_ID),
				values(shape_property_key.web_thickness, LengthUnits.Inch, shape_db_column.us_tw),
				values(shape_property_key.flange_thickness, LengthUnits.Inch, shape_db_column.us_tf),
				values(shape_property_key.thickness, LengthUnits.Inch, shape_db_column.us_t, shape_db_column.us_tdes),
				values(shape_property_key.wall_thickness_design, LengthUnits.Inch, shape_db_column.us_tdes),
				values(shape_property_key.centroid_x, LengthUnits.Inch, shape_db_column.us_x),
				values(shape_property_key.centroid_y, LengthUnits.Inch, shape_db_column.us_y),
				values(shape_property_key.inertia_xx, InertiaUnits.Inch, shape_db_column.us_Ix),
				values(shape_property_key.plastic_section_modulus_xx, VolumeUnits.Inch, shape_db_column.us_Zx),
				values(shape_property_key.elastic_section_modulus_xx, VolumeUnits.Inch, shape_db_column.us_Sx),
				values(shape_property_key.radius_of_gyration_xx, LengthUnits.Inch, shape_db_column.us_rx),
				values(shape_property_key.inertia_yy, InertiaUnits.Inch, shape_db_column.us_Iy),
				values(shape_property_key.plastic_section_modulus_yy, VolumeUnits.Inch, shape_db_column.us_Zy),
				values(shape_property_key.elastic_section_modulus_yy, VolumeUnits.Inch, shape_db_column.us_Sy),
				values(shape_property_key.radius_of_gyration_yy, LengthUnits.Inch, shape_db_column.us_ry),
				values(shape_property_key.radius_of_gyration_zz, LengthUnits.Inch, shape_db_column.us_rz),
			});
			// Must follow add: the column index is derived from the property index, so building it
			// first would leave forColumn returning null for every column.
			buildReverseIndex();
		}

		/// <summary>The property a table column holds, or null.</summary>
		public PropertyInfo forColumn(string column) => column != null && this.columnKeyIndex.TryGetValue(column, out PropertyInfo info) ? info : null;

		/// <summary>The columns a property is read from, or null.</summary>
		public PropertyInfo forProperty(shape_property_key key) => this.propertyKeyIndex.TryGetValue(key, out PropertyInfo info) ? info : null;

		/// <summary>
		/// Cleared first so a rebuild starts fresh. A column listed under two properties goes to
		/// whichever the enumeration reaches first: us_OD serves depth and width, us_bf and us_b
		/// serve width and flange_width, us_tdes serves thickness and wall_thickness_design, and
		/// forColumn returns only the first for each.
		/// </summary>
		private void buildReverseIndex() {
			this.columnKeyIndex.Clear();
			foreach (PropertyInfo info in this.propertyKeyIndex.Values)
				foreach (ColumnInfo column in info.columns)
					if (!this.columnKeyIndex.ContainsKey(column.column))
						this.columnKeyIndex[column.column] = info;
		}

		/// <summary>
		/// A later property with the same key replaces the earlier one.
		/// </summary>
		private void add(PropertyInfo[] infos) {
			foreach (PropertyInfo info in infos)
				this.propertyKeyIndex[info.key.Value] = info;
		}
	}
}

using System.Collections.Generic;
using beamer.model.db;
using beamer.model.enums;
using beamer.model.store;

namespace beamer.db {
	internal class PropertyToColumnMappingService {
		public static readonly PropertyToColumnMappingService instance = new PropertyToColumnMappingService();

		private readonly Dictionary<string, PropertyInfo> columnKeyIndex = new Dictionary<string, PropertyInfo>();
		private readonly Dictionary<shape_property_key, PropertyInfo> propertyKeyIndex = new Dictionary<shape_property_key, PropertyInfo>();

		private void buildReverseIndex() {
		}

		private void add(PropertyInfo[] infos) {
		}
	}
}

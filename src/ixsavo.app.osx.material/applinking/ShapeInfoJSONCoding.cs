using System;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace jalrofen.application.codecs {
	/// <summary>
	/// How a section's shape information is written as JSON for another app: its properties, camel-cased,
	/// those without a value left out.
	/// </summary>
	internal class ShapeInfoJSONCoding {
		public static readonly ShapeInfoJSONCoding defaultScheme_ = new ShapeInfoJSONCoding(new JsonSerializerSettings {
			ContractResolver = new CamelCasePropertyNamesContractResolver(),
			NullValueHandling = NullValueHandling.Ignore,
			ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
		});

		readonly JsonSerializerSettings settings;

		ShapeInfoJSONCoding(JsonSerializerSettings settings) {
			this.settings = settings;
		}

		public string encode(object shapeInfo) => JsonConvert.SerializeObject(shapeInfo, settings);
	}
}

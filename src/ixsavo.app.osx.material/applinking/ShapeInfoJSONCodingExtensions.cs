using System;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace jalrofen.application.codecs {
	internal static class ShapeInfoJSONCodingExtensions {
		/// <summary>The shape information as JSON in the given scheme, in base 64.</summary>
		public static string encodeAsBase64EncodedJSONString(this global::beamer.crosssection.info.ShapeInfo info, ShapeInfoJSONCoding scheme) {
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(scheme.encode(info)));
		}
	}
}

/*
 * Abstract base for web-and-flange sections. It adds Depth, WebThickness, FlangeWidth and
 * FlangeThickness, each read through getValue and so NaN when the row lacks a number. Depth uses
 * the same depth key as the inherited Height, so both return the same value unless Height is
 * overridden.
 */
using System.Runtime.CompilerServices;

using jalrofen.drawing;
using jalrofen.numerics;

using beamer.common.stats;
using beamer.db;
using beamer.math.integration;
using beamer.model.crosssection;
using beamer.model.db;
using beamer.model.parser;
using beamer.model.render.concepts;

namespace beamer.crosssection.info {
	internal abstract class WebFlangeSectionInfo : ShapeInfo {
		public value_with_units Depth { [MethodImplAttribute(MethodImplOptions.NoInlining)] get => this.getValue(shape_property_key.depth); }

		public value_with_units WebThickness { [MethodImplAttribute(MethodImplOptions.NoInlining)] get => this.getValue(shape_property_key.web_thickness); }

		public value_with_units FlangeWidth { [MethodImplAttribute(MethodImplOptions.NoInlining)] get => this.getValue(shape_property_key.flange_width); }

		public value_with_units FlangeThickness { [MethodImplAttribute(MethodImplOptions.NoInlining)] get => this.getValue(shape_property_key.flange_thickness); }

		/// <summary>
		/// Protected, so this class can only be created through one of its subclasses.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		protected WebFlangeSectionInfo() {
		}
	}
}

using System;
using System.Linq;
using System.Runtime.CompilerServices;
using beamer.model.crosssection;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.view;

namespace ixsavo.view.design.shapeeditor
{
	partial class CrossSectionEditView
	{
		/// <summary>The section's outline as drawn (turned by the rotation), and the size it is fitted by.</summary>
		path crossSectionPath;
		double rasterizer_resolution;

		readonly graphics_invalidation_controller graphicsInvalidationController = new graphics_invalidation_controller();

		rectangle? laidOutBounds;

		/// <summary>Lays the labels and the rotate button out again when the view's size changed.</summary>
		void boundsChanged()
		{
			if (bounds.width == laidOutBounds?.width && bounds.height == laidOutBounds?.height) return;
			laidOutBounds = bounds;
			LayoutSubviews();
		}

		/// <summary>The background, and the section's outline fitted inside the insets (y up).</summary>
		void PaintBackground(IGraphics g)
		{
			g.fillRect(bounds, backgroundColor);
			if (crossSectionPath == null || rasterizer_resolution <= 0) return;
			var inset = shapeInset;
			var k = Math.Min(bounds.width, bounds.height) > 2 * inset ? (Math.Min(bounds.width, bounds.height) - 2 * inset) / rasterizer_resolution : 0;
			var box = crossSectionPath.bounding_box;
			var fitted = crossSectionPath.translate(new jalrofen.vectors.Vector(-(box.x + box.width / 2), -(box.y + box.height / 2)))
				.scale(k, -k, vertex.zero).translate(new jalrofen.vectors.Vector(bounds.width / 2, bounds.height / 2));
			g.FillDrawPath(new SolidBrush(theme.plotViewShapeColor), new Pen(theme.inputTextColor, 1), fitted.Render());
		}
	}

	/// <summary>Redraws views while an animation runs.</summary>
	class graphics_invalidation_controller
	{
		/// <summary>Whether the views it invalidated keep being redrawn (until the animation ends).</summary>
		public bool keepInvalidated;

		public void invalidate(IPortableView view) => view.invalidate();
	}

	/// <summary>The section's outline as the editor draws it: its paths (outer boundary, then holes, y up), and its largest extent, that it is fitted by.</summary>
	readonly struct section_profile
	{
		public readonly (path value, double rasterizer_resolution) rasterized_path;

		public section_profile(point[][] outlines)
		{
			var p = new path(outlines);
			var box = p.bounding_box;
			rasterized_path = (p, Math.Max(box.width, box.height));
		}
	}

	/// <summary>What the user set on a shape in the editor: its rotation.</summary>
	class shape_preferences
	{
		public value_with_units rotationOffset;
	}

	static class CrossSectionShapeProfiles
	{
		static readonly ConditionalWeakTable<CrossSectionShapeModel, shape_preferences> preferencesOf = new ConditionalWeakTable<CrossSectionShapeModel, shape_preferences>();

		extension(CrossSectionShapeModel model)
		{
			public section_profile profile => new section_profile(model.getPaths());
			public shape_preferences preferences => preferencesOf.GetOrCreateValue(model);
		}
	}
}

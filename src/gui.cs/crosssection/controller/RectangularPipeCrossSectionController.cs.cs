/*
 * Binds the four dimensions of a rectangular hollow section to editor bindings: overall height,
 * overall width, and the thickness of the vertical and horizontal walls. The constructor sets each
 * binding's key, label side and property label. bind attaches all four bindings and
 * getDescriptionPath to one RectangularPipeCrossSectionModel, and throws ArgumentException for any
 * other shape class.
 */
using System;
using beamer.model.crosssection;
using beamer.util;
using jalrofen.numerics;

namespace beamer.crosssection.controller
{
	internal class RectangularPipeCrossSectionController : CrossSectionController
	{
		private readonly CrossSectionModelBinding<RectangularPipeCrossSectionModel> TotalHeight;
		private readonly CrossSectionModelBinding<RectangularPipeCrossSectionModel> TotalWidth;
		private readonly CrossSectionModelBinding<RectangularPipeCrossSectionModel> VerticalWallThickness;
		private readonly CrossSectionModelBinding<RectangularPipeCrossSectionModel> HorizontalWallThickness;

		private RectangularPipeCrossSectionModel boundModel;

		public RectangularPipeCrossSectionController()
		{
			TotalHeight = new CrossSectionModelBinding<RectangularPipeCrossSectionModel>(model => model.totalHeight, (model, value) => model.totalHeight = value) { key = "totalHeight" };
			TotalHeight.configure(LabelSide.Left);
			TotalHeight.labelAs(beamer.model.db.shape_property_key.depth);
			TotalWidth = new CrossSectionModelBinding<RectangularPipeCrossSectionModel>(model => model.totalWidth, (model, value) => model.totalWidth = value) { key = "totalWidth" };
			TotalWidth.configure(LabelSide.Bottom);
			TotalWidth.labelAs(beamer.model.db.shape_property_key.width);
			// Both wall thicknesses carry the same thickness label. Vertical walls are marked on
			// the right and horizontal walls on the top, so only the key and side tell the two
			// bindings apart.
			VerticalWallThickness = new CrossSectionModelBinding<RectangularPipeCrossSectionModel>(model => model.verticalWallThickness, (model, value) => model.verticalWallThickness = value) { key = "verticalWallThickness" };
			VerticalWallThickness.configure(LabelSide.Right);
			VerticalWallThickness.labelAs(beamer.model.db.shape_property_key.thickness);
			HorizontalWallThickness = new CrossSectionModelBinding<RectangularPipeCrossSectionModel>(model => model.horizontalWallThickness, (model, value) => model.horizontalWallThickness = value) { key = "horizontalWallThickness" };
			HorizontalWallThickness.configure(LabelSide.Top);
			HorizontalWallThickness.labelAs(beamer.model.db.shape_property_key.thickness);
		}

		/// <summary>The bound shape's outline.</summary>
		public jalrofen.drawing.point[][] getDescriptionPath() => boundModel?.getPaths();

		/// <summary>
		/// Array order is height, width, vertical wall, horizontal wall, built anew on each call.
		/// </summary>
		public CrossSectionModelBinding[] getBindings() => new CrossSectionModelBinding[] { TotalHeight, TotalWidth, VerticalWallThickness, HorizontalWallThickness };

		public void bind(CrossSectionShapeModel _model)
		{
			var model = _model as RectangularPipeCrossSectionModel;
			if (model == null)
			{
				throw new ArgumentException("expected CrossSectionModelType.RectangularPipe.  Got a " + _model.GetType().Name);
			}
			// Assigned only after the type check passes, so a rejected shape leaves the earlier
			// binding in place and getDescriptionPath keeps drawing the old shape.
			boundModel = model;
			TotalHeight._defaultContext = model;
			TotalWidth._defaultContext = model;
			VerticalWallThickness._defaultContext = model;
			HorizontalWallThickness._defaultContext = model;
		}
	}
}

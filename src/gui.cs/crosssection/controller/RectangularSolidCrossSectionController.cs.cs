/*
 * Binds a solid rectangle's height and width to two editor bindings and, on bind, attaches both of
 * them and getDescriptionPath to one RectangularSolidCrossSectionModel. Before bind,
 * getDescriptionPath returns null.
 */
using System;
using beamer.model.crosssection;
using beamer.util;
using jalrofen.numerics;

namespace beamer.crosssection.controller
{
	internal class RectangularSolidCrossSectionController : CrossSectionController
	{
		private readonly CrossSectionModelBinding<RectangularSolidCrossSectionModel> TotalHeight;
		private readonly CrossSectionModelBinding<RectangularSolidCrossSectionModel> TotalWidth;

		private RectangularSolidCrossSectionModel boundModel;

		public RectangularSolidCrossSectionController()
		{
			// The field is named TotalHeight, but the model property and key are height; likewise
			// TotalWidth uses width.
			TotalHeight = new CrossSectionModelBinding<RectangularSolidCrossSectionModel>(model => model.height, (model, value) => model.height = value) { key = "height" };
			TotalHeight.configure(LabelSide.Left);
			TotalHeight.labelAs(beamer.model.db.shape_property_key.depth);
			TotalWidth = new CrossSectionModelBinding<RectangularSolidCrossSectionModel>(model => model.width, (model, value) => model.width = value) { key = "width" };
			TotalWidth.configure(LabelSide.Bottom);
			TotalWidth.labelAs(beamer.model.db.shape_property_key.width);
		}

		/// <summary>The bound shape's outline.</summary>
		public jalrofen.drawing.point[][] getDescriptionPath() => boundModel?.getPaths();

		public CrossSectionModelBinding[] getBindings() => new CrossSectionModelBinding[] { TotalHeight, TotalWidth };

		/// <summary>
		/// Any other shape class is rejected with ArgumentException before any state changes; a
		/// null shape throws NullReferenceException at GetType instead.
		/// </summary>
		public void bind(CrossSectionShapeModel _model)
		{
			var model = _model as RectangularSolidCrossSectionModel;
			if (model == null)
			{
				throw new ArgumentException("expected CrossSectionModelType.RectangularSolid.  Got a " + _model.GetType().Name);
			}
			boundModel = model;
			TotalHeight._defaultContext = model;
			TotalWidth._defaultContext = model;
		}
	}
}

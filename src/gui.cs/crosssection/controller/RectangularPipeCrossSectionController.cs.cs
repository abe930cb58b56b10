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

		public void bind(CrossSectionShapeModel _model)
		{
			var model = _model as RectangularPipeCrossSectionModel;
			if (model == null)
			{
				throw new ArgumentException("expected CrossSectionModelType.RectangularPipe.  Got a " + _model.GetType().Name);
			}
			TotalHeight._defaultContext = model;
			TotalWidth._defaultContext = model;
			VerticalWallThickness._defaultContext = model;
			HorizontalWallThickness._defaultContext = model;
		}
	}
}

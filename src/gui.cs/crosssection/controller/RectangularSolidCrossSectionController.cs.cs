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

		public void bind(CrossSectionShapeModel _model)
		{
			var model = _model as RectangularSolidCrossSectionModel;
			if (model == null)
			{
				throw new ArgumentException("expected CrossSectionModelType.RectangularSolid.  Got a " + _model.GetType().Name);
			}
			TotalHeight._defaultContext = model;
			TotalWidth._defaultContext = model;
		}
	}
}

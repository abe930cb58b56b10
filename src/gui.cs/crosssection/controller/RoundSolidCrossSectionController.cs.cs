using System;
using beamer.model.crosssection;
using beamer.util;
using jalrofen.numerics;

namespace beamer.crosssection.controller
{
	internal class RoundSolidCrossSectionController : CrossSectionController
	{
		private readonly CrossSectionModelBinding<RoundSolidCrossSectionModel> Diameter;

		public void bind(CrossSectionShapeModel _model)
		{
			var model = _model as RoundSolidCrossSectionModel;
			if (model == null)
			{
				throw new ArgumentException("expected CrossSectionModelType.RoundSolid.  Got a " + _model.GetType().Name);
			}
			Diameter._defaultContext = model;
		}
	}
}

using System;
using beamer.model.crosssection;
using beamer.util;
using jalrofen.numerics;

namespace beamer.crosssection.controller
{
	internal class RoundPipeCrossSectionController : CrossSectionController
	{
		private readonly CrossSectionModelBinding<RoundPipeCrossSectionModel> OuterDiameter;
		private readonly CrossSectionModelBinding<RoundPipeCrossSectionModel> InnerDiameter;

		public void bind(CrossSectionShapeModel _model)
		{
			var model = _model as RoundPipeCrossSectionModel;
			if (model == null)
			{
				throw new ArgumentException("expected CrossSectionModelType.RoundPipe.  Got a " + _model.GetType().Name);
			}
			OuterDiameter._defaultContext = model;
			InnerDiameter._defaultContext = model;
		}
	}
}

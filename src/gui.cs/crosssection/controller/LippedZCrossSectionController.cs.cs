using System;
using beamer.model.crosssection;
using beamer.util;
using jalrofen.numerics;

namespace beamer.crosssection.controller
{
	internal class LippedZCrossSectionController : CrossSectionController
	{
		private readonly CrossSectionModelBinding<LippedZCrossSectionModel> depth;
		private readonly CrossSectionModelBinding<LippedZCrossSectionModel> thickness;
		private readonly CrossSectionModelBinding<LippedZCrossSectionModel> top_flange_width;
		private readonly CrossSectionModelBinding<LippedZCrossSectionModel> bottom_flange_width;
		private readonly CrossSectionModelBinding<LippedZCrossSectionModel> lip_length;

		public void bind(CrossSectionShapeModel _model)
		{
			var model = _model as LippedZCrossSectionModel;
			if (model == null)
			{
				throw new ArgumentException("expected CrossSectionModelType.LippedZCSection.  Got a " + _model.GetType().Name);
			}
			depth._defaultContext = model;
			thickness._defaultContext = model;
			top_flange_width._defaultContext = model;
			bottom_flange_width._defaultContext = model;
			lip_length._defaultContext = model;
		}
	}
}

using System;
using beamer.model.crosssection;
using beamer.util;
using jalrofen.numerics;

namespace beamer.crosssection.controller
{
	internal class LippedCChannelCrossSectionController : CrossSectionController
	{
		private readonly CrossSectionModelBinding<LippedCChannelCrossSectionModel> depth;
		private readonly CrossSectionModelBinding<LippedCChannelCrossSectionModel> thickness;
		private readonly CrossSectionModelBinding<LippedCChannelCrossSectionModel> flange_width;
		private readonly CrossSectionModelBinding<LippedCChannelCrossSectionModel> lip_length;

		public void bind(CrossSectionShapeModel _model)
		{
			var model = _model as LippedCChannelCrossSectionModel;
			if (model == null)
			{
				throw new ArgumentException("expected CrossSectionModelType.LippedCChannel.  Got a " + _model.GetType().Name);
			}
			depth._defaultContext = model;
			thickness._defaultContext = model;
			flange_width._defaultContext = model;
			lip_length._defaultContext = model;
		}
	}
}

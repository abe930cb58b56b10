using System;
using beamer.model.crosssection;
using beamer.util;
using jalrofen.numerics;

namespace beamer.crosssection.controller
{
	internal class LippedAngleCrossSectionController : CrossSectionController
	{
		private readonly CrossSectionModelBinding<LippedAngleCrossSectionModel> short_leg_length;
		private readonly CrossSectionModelBinding<LippedAngleCrossSectionModel> lip_length;
		private readonly CrossSectionModelBinding<LippedAngleCrossSectionModel> long_leg_length;
		private readonly CrossSectionModelBinding<LippedAngleCrossSectionModel> thickness;

		public void bind(CrossSectionShapeModel _model)
		{
			var model = _model as LippedAngleCrossSectionModel;
			if (model == null)
			{
				throw new ArgumentException("expected CrossSectionModelType.LippedAngle.  Got a " + _model.GetType().Name);
			}
			short_leg_length._defaultContext = model;
			lip_length._defaultContext = model;
			long_leg_length._defaultContext = model;
			thickness._defaultContext = model;
		}
	}
}

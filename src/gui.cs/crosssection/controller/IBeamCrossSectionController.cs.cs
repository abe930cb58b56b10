using System;
using beamer.model.crosssection;
using beamer.util;
using jalrofen.numerics;

namespace beamer.crosssection.controller
{
	internal class IBeamCrossSectionController : CrossSectionController
	{
		private readonly CrossSectionModelBinding<IBeamCrossSectionModel> TotalHeight;
		private readonly CrossSectionModelBinding<IBeamCrossSectionModel> MiddleSectionThickness;
		private readonly CrossSectionModelBinding<IBeamCrossSectionModel> TopSectionLength;
		private readonly CrossSectionModelBinding<IBeamCrossSectionModel> TopSectionThickness;
		private readonly CrossSectionModelBinding<IBeamCrossSectionModel> BottomSectionLength;
		private readonly CrossSectionModelBinding<IBeamCrossSectionModel> BottomSectionThickness;

		public void bind(CrossSectionShapeModel _model)
		{
			var model = _model as IBeamCrossSectionModel;
			if (model == null)
			{
				throw new ArgumentException("expected CrossSectionModelType.IBeam.  Got a " + _model.GetType().Name);
			}
			TotalHeight._defaultContext = model;
			MiddleSectionThickness._defaultContext = model;
			TopSectionLength._defaultContext = model;
			TopSectionThickness._defaultContext = model;
			BottomSectionLength._defaultContext = model;
			BottomSectionThickness._defaultContext = model;
		}
	}
}

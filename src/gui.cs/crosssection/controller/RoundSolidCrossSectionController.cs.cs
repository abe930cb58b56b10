/*
 * Binds the single diameter of a solid round shape to one editor binding. On bind, it attaches
 * that binding and getDescriptionPath to one RoundSolidCrossSectionModel.
 */
using System;
using beamer.model.crosssection;
using beamer.util;
using jalrofen.numerics;

namespace beamer.crosssection.controller
{
	internal class RoundSolidCrossSectionController : CrossSectionController
	{
		private readonly CrossSectionModelBinding<RoundSolidCrossSectionModel> Diameter;

		private RoundSolidCrossSectionModel boundModel;

		public RoundSolidCrossSectionController()
		{
			// The diameter is labelled depth and placed at the bottom, like a round pipe's outer
			// diameter.
			Diameter = new CrossSectionModelBinding<RoundSolidCrossSectionModel>(model => model.diameter, (model, value) => model.diameter = value) { key = "diameter" };
			Diameter.configure(LabelSide.Bottom);
			Diameter.labelAs(beamer.model.db.shape_property_key.depth);
		}

		/// <summary>The bound shape's outline.</summary>
		public jalrofen.drawing.point[][] getDescriptionPath() => boundModel?.getPaths();

		public CrossSectionModelBinding[] getBindings() => new CrossSectionModelBinding[] { Diameter };

		public void bind(CrossSectionShapeModel _model)
		{
			var model = _model as RoundSolidCrossSectionModel;
			if (model == null)
			{
				throw new ArgumentException("expected CrossSectionModelType.RoundSolid.  Got a " + _model.GetType().Name);
			}
			// Set only after the type check, so a null or mismatched shape throws and changes
			// nothing here.
			boundModel = model;
			Diameter._defaultContext = model;
		}
	}
}

/*
 * Binds a round pipe's outer and inner diameters to two editor bindings. When bind is called, it
 * attaches both of them, together with getDescriptionPath, to one RoundPipeCrossSectionModel.
 */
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

		private RoundPipeCrossSectionModel boundModel;

		public RoundPipeCrossSectionController()
		{
			// The outer diameter is labelled depth at the bottom; the inner diameter has its own
			// inner_diameter label at the top.
			OuterDiameter = new CrossSectionModelBinding<RoundPipeCrossSectionModel>(model => model.outerDiameter, (model, value) => model.outerDiameter = value) { key = "outerDiameter" };
			OuterDiameter.configure(LabelSide.Bottom);
			OuterDiameter.labelAs(beamer.model.db.shape_property_key.depth);
			InnerDiameter = new CrossSectionModelBinding<RoundPipeCrossSectionModel>(model => model.innerDiameter, (model, value) => model.innerDiameter = value) { key = "innerDiameter" };
			InnerDiameter.configure(LabelSide.Top);
			InnerDiameter.labelAs(beamer.model.db.shape_property_key.inner_diameter);
		}

		/// <summary>The bound shape's outline.</summary>
		public jalrofen.drawing.point[][] getDescriptionPath() => boundModel?.getPaths();

		/// <summary>
		/// Outer diameter first, then inner, in a fresh array on each call.
		/// </summary>
		public CrossSectionModelBinding[] getBindings() => new CrossSectionModelBinding[] { OuterDiameter, InnerDiameter };

		public void bind(CrossSectionShapeModel _model)
		{
			var model = _model as RoundPipeCrossSectionModel;
			if (model == null)
			{
				throw new ArgumentException("expected CrossSectionModelType.RoundPipe.  Got a " + _model.GetType().Name);
			}
			// Reached only after the type check, so a rejected shape leaves the previous one
			// bound.
			boundModel = model;
			OuterDiameter._defaultContext = model;
			InnerDiameter._defaultContext = model;
		}
	}
}

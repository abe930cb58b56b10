/*
 * Binds the four dimensions of a lipped angle shape (short leg, long leg, lip length and
 * thickness) to editor bindings. It follows the same sequence as the other section controllers:
 * build every binding first, then bind. The constructor fixes each binding's key, label side and
 * property label. bind attaches the bindings and getDescriptionPath to one
 * LippedAngleCrossSectionModel.
 */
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

		private LippedAngleCrossSectionModel boundModel;

		public LippedAngleCrossSectionController()
		{
			// The short leg is labelled width at the bottom and the long leg is labelled depth on
			// the left, while lip length and thickness both sit on the right.
			short_leg_length = new CrossSectionModelBinding<LippedAngleCrossSectionModel>(model => model.short_leg_length, (model, value) => model.short_leg_length = value) { key = "short_leg_length" };
			short_leg_length.configure(LabelSide.Bottom);
			short_leg_length.labelAs(beamer.model.db.shape_property_key.width);
			lip_length = new CrossSectionModelBinding<LippedAngleCrossSectionModel>(model => model.lip_length, (model, value) => model.lip_length = value) { key = "lip_length" };
			lip_length.configure(LabelSide.Right);
			lip_length.labelAs(beamer.model.db.shape_property_key.lip_length);
			long_leg_length = new CrossSectionModelBinding<LippedAngleCrossSectionModel>(model => model.long_leg_length, (model, value) => model.long_leg_length = value) { key = "long_leg_length" };
			long_leg_length.configure(LabelSide.Left);
			long_leg_length.labelAs(beamer.model.db.shape_property_key.depth);
			thickness = new CrossSectionModelBinding<LippedAngleCrossSectionModel>(model => model.thickness, (model, value) => model.thickness = value) { key = "thickness" };
			thickness.configure(LabelSide.Right);
			thickness.labelAs(beamer.model.db.shape_property_key.thickness);
		}

		/// <summary>The bound shape's outline.</summary>
		public jalrofen.drawing.point[][] getDescriptionPath() => boundModel?.getPaths();

		/// <summary>
		/// Callers receive the bindings in this order, in a new array on each call.
		/// </summary>
		public CrossSectionModelBinding[] getBindings() => new CrossSectionModelBinding[] { short_leg_length, lip_length, long_leg_length, thickness };

		/// <summary>
		/// Any other shape class is rejected with ArgumentException before any field changes, so a
		/// failed bind leaves the previous shape bound.
		/// </summary>
		public void bind(CrossSectionShapeModel _model)
		{
			var model = _model as LippedAngleCrossSectionModel;
			if (model == null)
			{
				throw new ArgumentException("expected CrossSectionModelType.LippedAngle.  Got a " + _model.GetType().Name);
			}
			boundModel = model;
			short_leg_length._defaultContext = model;
			lip_length._defaultContext = model;
			long_leg_length._defaultContext = model;
			thickness._defaultContext = model;
		}
	}
}

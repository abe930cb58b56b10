/*
 * Binds the four dimensions of a lipped C channel (depth, thickness, flange width and lip length)
 * to editor bindings and attaches them to one LippedCChannelCrossSectionModel on bind. The
 * constructor sets each binding's key, label side and label. getDescriptionPath returns the bound
 * shape's paths, or null before any bind.
 */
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

		private LippedCChannelCrossSectionModel boundModel;

		public LippedCChannelCrossSectionController()
		{
			// The depth field binds the model's totalHeight property, and its key is "totalHeight"
			// rather than the field's name.
			depth = new CrossSectionModelBinding<LippedCChannelCrossSectionModel>(model => model.totalHeight, (model, value) => model.totalHeight = value) { key = "totalHeight" };
			depth.configure(LabelSide.Left);
			depth.labelAs(beamer.model.db.shape_property_key.depth);
			thickness = new CrossSectionModelBinding<LippedCChannelCrossSectionModel>(model => model.thickness, (model, value) => model.thickness = value) { key = "thickness" };
			thickness.configure(LabelSide.Right);
			thickness.labelAs(beamer.model.db.shape_property_key.thickness);
			flange_width = new CrossSectionModelBinding<LippedCChannelCrossSectionModel>(model => model.flange_width, (model, value) => model.flange_width = value) { key = "flange_width" };
			flange_width.configure(LabelSide.Top);
			flange_width.labelAs(beamer.model.db.shape_property_key.flange_width);
			lip_length = new CrossSectionModelBinding<LippedCChannelCrossSectionModel>(model => model.lip_length, (model, value) => model.lip_length = value) { key = "lip_length" };
			lip_length.configure(LabelSide.Right);
			lip_length.labelAs(beamer.model.db.shape_property_key.lip_length);
		}

		/// <summary>The bound shape's outline.</summary>
		public jalrofen.drawing.point[][] getDescriptionPath() => boundModel?.getPaths();

		/// <summary>
		/// Returned in the order depth, thickness, flange width, lip length, in a fresh array on
		/// each call.
		/// </summary>
		public CrossSectionModelBinding[] getBindings() => new CrossSectionModelBinding[] { depth, thickness, flange_width, lip_length };

		public void bind(CrossSectionShapeModel _model)
		{
			// A shape of any other class fails this cast and throws below, and a failed call
			// leaves the bound state unchanged.
			var model = _model as LippedCChannelCrossSectionModel;
			if (model == null)
			{
				throw new ArgumentException("expected CrossSectionModelType.LippedCChannel.  Got a " + _model.GetType().Name);
			}
			boundModel = model;
			depth._defaultContext = model;
			thickness._defaultContext = model;
			flange_width._defaultContext = model;
			lip_length._defaultContext = model;
		}
	}
}

/*
 * Binds the five dimensions of a lipped Z shape to editor bindings: depth, thickness, top flange
 * width, bottom flange width and lip length. The constructor fixes each binding's key, label side
 * and property label. bind then attaches all five bindings, and getDescriptionPath, to one
 * LippedZCrossSectionModel. The top and bottom flange widths are separate model properties, each
 * with its own binding.
 */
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

		private LippedZCrossSectionModel boundModel;

		public LippedZCrossSectionController()
		{
			depth = new CrossSectionModelBinding<LippedZCrossSectionModel>(model => model.depth, (model, value) => model.depth = value) { key = "depth" };
			depth.configure(LabelSide.Left);
			depth.labelAs(beamer.model.db.shape_property_key.depth);
			thickness = new CrossSectionModelBinding<LippedZCrossSectionModel>(model => model.thickness, (model, value) => model.thickness = value) { key = "thickness" };
			thickness.configure(LabelSide.Right);
			thickness.labelAs(beamer.model.db.shape_property_key.thickness);
			// Top and bottom flange bindings share the flange_width label; they differ only in key
			// and in side (Top versus Bottom).
			top_flange_width = new CrossSectionModelBinding<LippedZCrossSectionModel>(model => model.top_flange_width, (model, value) => model.top_flange_width = value) { key = "top_flange_width" };
			top_flange_width.configure(LabelSide.Top);
			top_flange_width.labelAs(beamer.model.db.shape_property_key.flange_width);
			bottom_flange_width = new CrossSectionModelBinding<LippedZCrossSectionModel>(model => model.bottom_flange_width, (model, value) => model.bottom_flange_width = value) { key = "bottom_flange_width" };
			bottom_flange_width.configure(LabelSide.Bottom);
			bottom_flange_width.labelAs(beamer.model.db.shape_property_key.flange_width);
			lip_length = new CrossSectionModelBinding<LippedZCrossSectionModel>(model => model.lip_length, (model, value) => model.lip_length = value) { key = "lip_length" };
			lip_length.configure(LabelSide.Right);
			lip_length.labelAs(beamer.model.db.shape_property_key.lip_length);
		}

		/// <summary>The bound shape's outline.</summary>
		public jalrofen.drawing.point[][] getDescriptionPath() => boundModel?.getPaths();

		/// <summary>
		/// Five entries in declaration order, in a new array on each call.
		/// </summary>
		public CrossSectionModelBinding[] getBindings() => new CrossSectionModelBinding[] { depth, thickness, top_flange_width, bottom_flange_width, lip_length };

		public void bind(CrossSectionShapeModel _model)
		{
			var model = _model as LippedZCrossSectionModel;
			if (model == null)
			{
				// For a null shape, GetType() throws NullReferenceException before this exception
				// is built.
				throw new ArgumentException("expected CrossSectionModelType.LippedZCSection.  Got a " + _model.GetType().Name);
			}
			// All five bindings are retargeted together; a binding left out would keep reading and
			// writing the previous shape.
			boundModel = model;
			depth._defaultContext = model;
			thickness._defaultContext = model;
			top_flange_width._defaultContext = model;
			bottom_flange_width._defaultContext = model;
			lip_length._defaultContext = model;
		}
	}
}

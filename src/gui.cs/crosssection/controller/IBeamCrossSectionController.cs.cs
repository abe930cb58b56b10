/*
 * Exposes the six editable dimensions of an I-beam shape as editor bindings: the overall height,
 * the middle section thickness, and the length and thickness of the top and bottom sections. The
 * constructor builds every binding up front with its key, label side and property label. bind
 * later points all of them, and getDescriptionPath, at one IBeamCrossSectionModel. Until bind
 * runs, getDescriptionPath returns null and the bindings have no shape.
 */
using System;
using beamer.model.crosssection;
using beamer.util;
using jalrofen.numerics;

namespace beamer.crosssection.controller
{
	internal class IBeamCrossSectionController : CrossSectionController
	{
		/// <summary>
		/// One binding per dimension; each reads and writes the property of the bound shape that
		/// has the same name.
		/// </summary>
		private readonly CrossSectionModelBinding<IBeamCrossSectionModel> TotalHeight;
		private readonly CrossSectionModelBinding<IBeamCrossSectionModel> MiddleSectionThickness;
		private readonly CrossSectionModelBinding<IBeamCrossSectionModel> TopSectionLength;
		private readonly CrossSectionModelBinding<IBeamCrossSectionModel> TopSectionThickness;
		private readonly CrossSectionModelBinding<IBeamCrossSectionModel> BottomSectionLength;
		private readonly CrossSectionModelBinding<IBeamCrossSectionModel> BottomSectionThickness;

		private IBeamCrossSectionModel boundModel;

		public IBeamCrossSectionController()
		{
			// Keys are unique within this controller. The top and bottom bindings share the labels
			// flange_width and flange_thickness, so the key and side are the only values that
			// differ between them.
			TotalHeight = new CrossSectionModelBinding<IBeamCrossSectionModel>(model => model.totalHeight, (model, value) => model.totalHeight = value) { key = "totalHeight" };
			TotalHeight.configure(LabelSide.Left);
			TotalHeight.labelAs(beamer.model.db.shape_property_key.depth);
			MiddleSectionThickness = new CrossSectionModelBinding<IBeamCrossSectionModel>(model => model.middleSectionThickness, (model, value) => model.middleSectionThickness = value) { key = "middleSectionThickness" };
			MiddleSectionThickness.configure(LabelSide.Right);
			MiddleSectionThickness.labelAs(beamer.model.db.shape_property_key.web_thickness);
			TopSectionLength = new CrossSectionModelBinding<IBeamCrossSectionModel>(model => model.topSectionLength, (model, value) => model.topSectionLength = value) { key = "topSectionLength" };
			TopSectionLength.configure(LabelSide.Top);
			TopSectionLength.labelAs(beamer.model.db.shape_property_key.flange_width);
			TopSectionThickness = new CrossSectionModelBinding<IBeamCrossSectionModel>(model => model.topSectionThickness, (model, value) => model.topSectionThickness = value) { key = "topSectionThickness" };
			TopSectionThickness.configure(LabelSide.Right);
			TopSectionThickness.labelAs(beamer.model.db.shape_property_key.flange_thickness);
			BottomSectionLength = new CrossSectionModelBinding<IBeamCrossSectionModel>(model => model.bottomSectionLength, (model, value) => model.bottomSectionLength = value) { key = "bottomSectionLength" };
			BottomSectionLength.configure(LabelSide.Bottom);
			BottomSectionLength.labelAs(beamer.model.db.shape_property_key.flange_width);
			BottomSectionThickness = new CrossSectionModelBinding<IBeamCrossSectionModel>(model => model.bottomSectionThickness, (model, value) => model.bottomSectionThickness = value) { key = "bottomSectionThickness" };
			BottomSectionThickness.configure(LabelSide.Right);
			BottomSectionThickness.labelAs(beamer.model.db.shape_property_key.flange_thickness);
		}

		/// <summary>The bound shape's outline.</summary>
		public jalrofen.drawing.point[][] getDescriptionPath() => boundModel?.getPaths();

		/// <summary>
		/// Builds a fresh array on each call, always in this order, so callers cannot replace the
		/// controller's own fields through it.
		/// </summary>
		public CrossSectionModelBinding[] getBindings() => new CrossSectionModelBinding[] { TotalHeight, MiddleSectionThickness, TopSectionLength, TopSectionThickness, BottomSectionLength, BottomSectionThickness };

		/// <summary>
		/// The steps are: cast, reject a mismatch, then retarget every binding. Calling bind again
		/// with another I-beam moves all six bindings, and any getters already fetched from them,
		/// to the new shape.
		/// </summary>
		public void bind(CrossSectionShapeModel _model)
		{
			var model = _model as IBeamCrossSectionModel;
			if (model == null)
			{
				// For a null argument, _model.GetType() here throws NullReferenceException instead
				// of this ArgumentException.
				throw new ArgumentException("expected CrossSectionModelType.IBeam.  Got a " + _model.GetType().Name);
			}
			boundModel = model;
			TotalHeight._defaultContext = model;
			MiddleSectionThickness._defaultContext = model;
			TopSectionLength._defaultContext = model;
			TopSectionThickness._defaultContext = model;
			BottomSectionLength._defaultContext = model;
			BottomSectionThickness._defaultContext = model;
		}
	}
}

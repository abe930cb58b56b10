/*
 * Connects the C-channel's six dimensions to the entry inputs, following the same pattern as the
 * angle controller. Three of the bindings are labelled by side. The other three, web thickness,
 * top length and bottom length, are anchored to two point indexes on the outline and labelled on
 * both sides. bind must run before the bindings or the outline are used, because it sets the model
 * that every binding reads and writes.
 */
using System.Runtime.CompilerServices;

using beamer.model.crosssection;

namespace beamer.crosssection.controller {
	/// <summary>
	///       Controls and controls access to all of the inputs on the CChannelCrossSectionView.
	/// </summary>
	internal class CChannelCrossSectionController : CrossSectionController {
		private readonly CrossSectionModelBinding<CChannelCrossSectionModel> TotalHeight
			= new CrossSectionModelBinding<CChannelCrossSectionModel>(
				getter: (model) => model.totalHeight,
				setter: (model, a) => model.totalHeight = a
			);

		private readonly CrossSectionModelBinding<CChannelCrossSectionModel> MiddleSectionThickness
			= new CrossSectionModelBinding<CChannelCrossSectionModel>(
				getter: (model) => model.middleSectionThickness,
				setter: (model, a) => model.middleSectionThickness = a
			);

		private readonly CrossSectionModelBinding<CChannelCrossSectionModel> TopSectionThickness
			= new CrossSectionModelBinding<CChannelCrossSectionModel>(
				getter: (model) => model.topSectionThickness,
				setter: (model, a) => model.topSectionThickness = a
			);

		private readonly CrossSectionModelBinding<CChannelCrossSectionModel> TopSectionLength
			= new CrossSectionModelBinding<CChannelCrossSectionModel>(
				getter: (model) => model.topSectionLength,
				setter: (model, a) => model.topSectionLength = a
			);

		private readonly CrossSectionModelBinding<CChannelCrossSectionModel> BottomSectionThickness
			= new CrossSectionModelBinding<CChannelCrossSectionModel>(
				getter: (model) => model.bottomSectionThickness,
				setter: (model, a) => model.bottomSectionThickness = a
			);

		private readonly CrossSectionModelBinding<CChannelCrossSectionModel> BottomSectionLength
			= new CrossSectionModelBinding<CChannelCrossSectionModel>(
				getter: (model) => model.bottomSectionLength,
				setter: (model, a) => model.bottomSectionLength = a
			);

		/// <summary>
		/// Null until bind runs; getDescriptionPath returns null in that state.
		/// </summary>
		private CChannelCrossSectionModel model;

		/// <summary>The bound shape's outline.</summary>
		public jalrofen.drawing.point[][] getDescriptionPath() => this.model?.getPaths();

		/// <summary>
		/// Builds a new array on each call, in declaration order from total height to bottom
		/// section length.
		/// </summary>
		public CrossSectionModelBinding[] getBindings() => new CrossSectionModelBinding[] { this.TotalHeight, this.MiddleSectionThickness, this.TopSectionThickness, this.TopSectionLength, this.BottomSectionThickness, this.BottomSectionLength };

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public void bind(CrossSectionShapeModel _model) {
			// A model of any other shape type makes the cast throw before the field is assigned,
			// leaving the previous binding state intact.
			model = (CChannelCrossSectionModel) _model;
			this.TotalHeight._defaultContext = model;
			this.MiddleSectionThickness._defaultContext = model;
			this.TopSectionThickness._defaultContext = model;
			this.TopSectionLength._defaultContext = model;
			this.BottomSectionThickness._defaultContext = model;
			this.BottomSectionLength._defaultContext = model;

			// Side-labelled bindings get their screen points reset to -1 and level 0.
			this.TotalHeight.configure(LabelSide.SIDE1);
			this.TotalHeight.labelAs(
				beamer.model.db.shape_property_key.height,
				beamer.model.db.shape_property_key.depth
			);

			// The point overload anchors the dimension between points 0 and 3 of the first outline
			// path, sets the label side to BOTH and resets the level to 0.
			this.MiddleSectionThickness.configure(0, 3);
			this.MiddleSectionThickness.labelAs(
				beamer.model.db.shape_property_key.web_thickness,
				beamer.model.db.shape_property_key.thickness
			);

			this.TopSectionThickness.configure(LabelSide.SIDE2);
			this.TopSectionThickness.labelAs(
				beamer.model.db.shape_property_key.flange_thickness,
				beamer.model.db.shape_property_key.thickness_1
			);

			// The top flange length runs between outline points 0 and 1 of the first path.
			this.TopSectionLength.configure(0, 1);
			this.TopSectionLength.labelAs(
				beamer.model.db.shape_property_key.flange_length,
				beamer.model.db.shape_property_key.width,
				beamer.model.db.shape_property_key.width_1
			);

			// The bottom thickness answers only to thickness_2, while the top thickness also
			// answers to flange_thickness.
			this.BottomSectionThickness.configure(LabelSide.SIDE2);
			this.BottomSectionThickness.labelAs(
				beamer.model.db.shape_property_key.thickness_2
			);

			// The bottom length runs between points 2 and 3 of the first path and answers only to
			// width_2.
			this.BottomSectionLength.configure(2, 3);
			this.BottomSectionLength.labelAs(
				beamer.model.db.shape_property_key.width_2
			);
		}
	}
}

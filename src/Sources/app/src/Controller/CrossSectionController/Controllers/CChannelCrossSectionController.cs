using System.Runtime.CompilerServices;

using beamer.model.crosssection;

namespace beamer.crosssection.controller {
	/// <summary>
	///       Controls and controls access to all of the inputs on the CChannelCrossSectionView.
	/// </summary>
	internal class CChannelCrossSectionController : CrossSectionController {
		private readonly CrossSectionModelBinding<CChannelCrossSectionModel> TotalHeight
			= new CrossSectionModelBinding<CChannelCrossSectionModel> {
				getter = (model) => model.TotalHeight,
				write = (model, a) => model.TotalHeight = a
			};

		private readonly CrossSectionModelBinding<CChannelCrossSectionModel> MiddleSectionThickness
			= new CrossSectionModelBinding<CChannelCrossSectionModel> {
				getter = (model) => model.MiddleSectionThickness,
				write = (model, a) => model.MiddleSectionThickness = a
			};

		private readonly CrossSectionModelBinding<CChannelCrossSectionModel> TopSectionThickness
			= new CrossSectionModelBinding<CChannelCrossSectionModel> {
				getter = (model) => model.TopSectionThickness,
				write = (model, a) => model.TopSectionThickness = a
			};

		private readonly CrossSectionModelBinding<CChannelCrossSectionModel> TopSectionLength
			= new CrossSectionModelBinding<CChannelCrossSectionModel> {
				getter = (model) => model.TopSectionLength,
				write = (model, a) => model.TopSectionLength = a
			};

		private readonly CrossSectionModelBinding<CChannelCrossSectionModel> BottomSectionThickness
			= new CrossSectionModelBinding<CChannelCrossSectionModel> {
				getter = (model) => model.BottomSectionThickness,
				write = (model, a) => model.BottomSectionThickness = a
			};

		private readonly CrossSectionModelBinding<CChannelCrossSectionModel> BottomSectionLength
			= new CrossSectionModelBinding<CChannelCrossSectionModel> {
				getter = (model) => model.BottomSectionLength,
				write = (model, a) => model.BottomSectionLength = a
			};

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public void bind(CrossSectionShapeModel _model) {
			model = (CChannelCrossSectionModel) _model;

			this.TotalHeight.configure(LabelSide.SIDE1);
			this.TotalHeight.labelAs(
				beamer.model.db.shape_property_key.height,
				beamer.model.db.shape_property_key.depth
			);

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

			this.TopSectionLength.configure(0, 1);
			this.TopSectionLength.labelAs(
				beamer.model.db.shape_property_key.flange_length,
				beamer.model.db.shape_property_key.width,
				beamer.model.db.shape_property_key.width_1
			);

			this.BottomSectionThickness.configure(LabelSide.SIDE2);
			this.BottomSectionThickness.labelAs(
				beamer.model.db.shape_property_key.thickness_2
			);

			this.BottomSectionLength.configure(2, 3);
			this.BottomSectionLength.labelAs(
				beamer.model.db.shape_property_key.width_2
			);
		}
	}
}

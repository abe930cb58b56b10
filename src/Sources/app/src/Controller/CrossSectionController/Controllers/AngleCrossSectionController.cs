using System.Runtime.CompilerServices;

using UI.Models.Cells;

using beamer.model.crosssection;

namespace beamer.crosssection.controller {
	/// <summary>
	///       Controls and controls access to all of the inputs on the AngleCrossSectionView.
	/// </summary>
	internal class AngleCrossSectionController : CrossSectionController {
		private readonly CrossSectionModelBinding<AngleCrossSectionModel> ShortLegLength
			= new CrossSectionModelBinding<AngleCrossSectionModel> {
				getter = (model) => model.ShortLegLength,
				write = (model, a) => model.ShortLegLength = a
			};

		private readonly CrossSectionModelBinding<AngleCrossSectionModel> ShortLegThickness
			= new CrossSectionModelBinding<AngleCrossSectionModel> {
				getter = (model) => model.ShortLegThickness,
				write = (model, a) => model.ShortLegThickness = a
			};

		private readonly CrossSectionModelBinding<AngleCrossSectionModel> LongLegLength
			= new CrossSectionModelBinding<AngleCrossSectionModel> {
				getter = (model) => model.LongLegLength,
				write = (model, a) => model.LongLegLength = a
			};

		private readonly CrossSectionModelBinding<AngleCrossSectionModel> LongLegThickness
			= new CrossSectionModelBinding<AngleCrossSectionModel> {
				getter = (model) => model.LongLegThickness,
				write = (model, a) => model.LongLegThickness = a
			};

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public void bind(CrossSectionShapeModel _model) {
			model = (AngleCrossSectionModel) _model;

			this.ShortLegLength.configure(LabelSide.SIDE1);
			this.ShortLegLength.labelAs(
				beamer.model.db.shape_property_key.short_leg_length,
				beamer.model.db.shape_property_key.thickness_1,
				beamer.model.db.shape_property_key.height
			);

			this.ShortLegThickness.configure(LabelSide.SIDE1);
			this.ShortLegThickness.labelAs(
				beamer.model.db.shape_property_key.short_leg_thickness,
				beamer.model.db.shape_property_key.thickness_2,
				beamer.model.db.shape_property_key.thickness
			);

			this.LongLegLength.configure(LabelSide.SIDE2);
			this.LongLegLength.labelAs(
				beamer.model.db.shape_property_key.long_leg_length,
				beamer.model.db.shape_property_key.thickness_2,
				beamer.model.db.shape_property_key.height
			);

			this.LongLegThickness.configure(LabelSide.SIDE2);
			this.LongLegThickness.labelAs(
				beamer.model.db.shape_property_key.long_leg_thickness,
				beamer.model.db.shape_property_key.thickness_1,
				beamer.model.db.shape_property_key.thickness
			);
		}
	}
}

/*
 * Connects the angle section's four leg dimensions to the entry inputs. Each binding pairs a
 * getter and setter lambda for one field of an AngleCrossSectionModel. The bindings do nothing
 * useful until bind has run: bind casts the incoming shape model, makes it every binding's default
 * context, then gives each binding its label side and its list of property keys. Callers use
 * getBindings for the inputs and getDescriptionPath for the outline.
 */
using System.Runtime.CompilerServices;

using UI.Models.Cells;

using beamer.model.crosssection;

namespace beamer.crosssection.controller {
	/// <summary>
	///       Controls and controls access to all of the inputs on the AngleCrossSectionView.
	/// </summary>
	internal class AngleCrossSectionController : CrossSectionController {
		/// <summary>
		/// The bindings are readonly and live as long as the controller. Each rebind only changes
		/// their context and configuration, so an input already holding a binding keeps working
		/// with the new model.
		/// </summary>
		private readonly CrossSectionModelBinding<AngleCrossSectionModel> ShortLegLength
			= new CrossSectionModelBinding<AngleCrossSectionModel>(
				getter: (model) => model.shortLegLength,
				setter: (model, a) => model.shortLegLength = a
			);

		private readonly CrossSectionModelBinding<AngleCrossSectionModel> ShortLegThickness
			= new CrossSectionModelBinding<AngleCrossSectionModel>(
				getter: (model) => model.shortLegThickness,
				setter: (model, a) => model.shortLegThickness = a
			);

		private readonly CrossSectionModelBinding<AngleCrossSectionModel> LongLegLength
			= new CrossSectionModelBinding<AngleCrossSectionModel>(
				getter: (model) => model.longLegLength,
				setter: (model, a) => model.longLegLength = a
			);

		private readonly CrossSectionModelBinding<AngleCrossSectionModel> LongLegThickness
			= new CrossSectionModelBinding<AngleCrossSectionModel>(
				getter: (model) => model.longLegThickness,
				setter: (model, a) => model.longLegThickness = a
			);

		/// <summary>
		/// Null until bind runs, so getDescriptionPath returns null before then instead of
		/// throwing.
		/// </summary>
		private AngleCrossSectionModel model;

		/// <summary>The bound shape's outline.</summary>
		public jalrofen.drawing.point[][] getDescriptionPath() => this.model?.getPaths();

		/// <summary>
		/// Builds a new array on every call, always in the order short leg length, short leg
		/// thickness, long leg length, long leg thickness.
		/// </summary>
		public CrossSectionModelBinding[] getBindings() => new CrossSectionModelBinding[] { this.ShortLegLength, this.ShortLegThickness, this.LongLegLength, this.LongLegThickness };

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public void bind(CrossSectionShapeModel _model) {
			// If the model is not an AngleCrossSectionModel, the cast throws before anything is
			// assigned, so the previous model and bindings stay as they were.
			model = (AngleCrossSectionModel) _model;
			this.ShortLegLength._defaultContext = model;
			this.ShortLegThickness._defaultContext = model;
			this.LongLegLength._defaultContext = model;
			this.LongLegThickness._defaultContext = model;

			// The label-side overload resets the binding's screen points to -1 and its level to 0.
			// The short-leg pair is labelled on SIDE1 and the long-leg pair on SIDE2.
			this.ShortLegLength.configure(LabelSide.SIDE1);
			// labelAs replaces the binding's whole key list, so a binding answers to each listed
			// key: here short_leg_length, thickness_1 and height.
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

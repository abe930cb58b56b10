/*
 * Connects a TBeamCrossSectionModel to four editable dimension bindings: total height,
 * middle-section thickness, top-section length and top-section thickness. The constructor builds
 * each binding from a getter/setter lambda pair, a key string, a label side and a
 * shape_property_key label. bind then checks the model's type, stores it, and makes it every
 * binding's default context. Until bind succeeds, getDescriptionPath returns null because no model
 * is held.
 */
using beamer.model.crosssection;
using jalrofen.numerics;
using jalrofen.structures;

namespace beamer.crosssection.controller
{
    class TBeamCrossSectionController : CrossSectionController
    {
        /// <summary>
        /// The four bindings are created once in the constructor and never replaced; bind only
        /// retargets their default context.
        /// </summary>
        readonly CrossSectionModelBinding<TBeamCrossSectionModel> TotalHeight;
        readonly CrossSectionModelBinding<TBeamCrossSectionModel> MiddleSectionThickness;
        readonly CrossSectionModelBinding<TBeamCrossSectionModel> TopSectionLength;
        readonly CrossSectionModelBinding<TBeamCrossSectionModel> TopSectionThickness;

        TBeamCrossSectionModel boundModel;

        /// <summary>
        /// Each key string matches the model member that its lambdas read and write. The displayed
        /// label comes instead from a shape_property_key, so totalHeight is labelled as depth and
        /// topSectionLength as flange_width.
        /// </summary>
        public TBeamCrossSectionController()
        {
            TotalHeight = new CrossSectionModelBinding<TBeamCrossSectionModel>(model => model.totalHeight, (model, value) => model.totalHeight = value) { key = "totalHeight" };
            TotalHeight.configure(LabelSide.Left);
            TotalHeight.labelAs(beamer.model.db.shape_property_key.depth);
            MiddleSectionThickness = new CrossSectionModelBinding<TBeamCrossSectionModel>(model => model.middleSectionThickness, (model, value) => model.middleSectionThickness = value) { key = "middleSectionThickness" };
            MiddleSectionThickness.configure(LabelSide.Right);
            MiddleSectionThickness.labelAs(beamer.model.db.shape_property_key.web_thickness);
            TopSectionLength = new CrossSectionModelBinding<TBeamCrossSectionModel>(model => model.topSectionLength, (model, value) => model.topSectionLength = value) { key = "topSectionLength" };
            TopSectionLength.configure(LabelSide.Top);
            TopSectionLength.labelAs(beamer.model.db.shape_property_key.flange_width);
            TopSectionThickness = new CrossSectionModelBinding<TBeamCrossSectionModel>(model => model.topSectionThickness, (model, value) => model.topSectionThickness = value) { key = "topSectionThickness" };
            TopSectionThickness.configure(LabelSide.Right);
            TopSectionThickness.labelAs(beamer.model.db.shape_property_key.flange_thickness);
        }

        /// <summary>
        /// The null-conditional call returns null instead of throwing when bind has not yet stored
        /// a model.
        /// </summary>
        public jalrofen.drawing.point[][] getDescriptionPath() => boundModel?.getPaths();

        /// <summary>
        /// Builds a new array on each call, always in the order height, middle thickness, top
        /// length, top thickness.
        /// </summary>
        public CrossSectionModelBinding[] getBindings() => new CrossSectionModelBinding[] { TotalHeight, MiddleSectionThickness, TopSectionLength, TopSectionThickness };

        public void bind(CrossSectionShapeModel _model)
        {
            // The as-cast yields null for any other shape model. In that case an ArgumentException
            // is thrown before any field changes, so the previously bound model and contexts stay
            // in place.
            var model = _model as TBeamCrossSectionModel;
            if (model == null)
            {
                throw new System.ArgumentException("expected CrossSectionModelType.TBeam.  Got a " + _model.GetType().Name);
            }
            // A successful rebind replaces the stored model and all four default contexts
            // together, so the bindings and getDescriptionPath always refer to the same model.
            boundModel = model;
            TotalHeight._defaultContext = model;
            MiddleSectionThickness._defaultContext = model;
            TopSectionLength._defaultContext = model;
            TopSectionThickness._defaultContext = model;
        }
    }
}

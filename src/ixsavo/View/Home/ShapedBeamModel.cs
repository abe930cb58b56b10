using System;
using System.Linq.Expressions;
using System.Reflection;
using jalrofen.app;
using jalrofen.numerics;
using beamer.model.crosssection;
using ixsavo.persistence;

namespace ixsavo.model.design
{
    // A design made from a cross-section template (U-channel, I-beam, T-beam, circular), its dimensions
    // taken from the user's working dimensions for that shape.
    abstract class ShapedBeamModel : BeamAnalysisFile
    {
        protected ShapedBeamModel(string modelId)
        {
            this.modelId = modelId;
        }

        // The dimension that sizes the section: its depth, or its outer diameter.
        public abstract double effectiveDimension { get; }

        // The design's preferred units, stored beside it.
        public PersistedUserUnitsModel userUnitsFacade { get; set; }

        // The design takes the section its dimensions make, and the A36 steel while it has no material; its material.
        public Optional<material_model> resolveMaterialModel(user_context userContext)
        {
            this.setCrossSection(section());
            if (material == null) applyMaterial(beamer.material.MaterialInfoDatabase.A36, userContext.units);
            return Optional<material_model>.of(material);
        }

        // The section of the design's dimensions.
        protected abstract CrossSectionShapeModel section();

        protected static value_with_units m(double length) => new value_with_units(length, LengthUnits.Meter.key);

        // Takes a stored section through the setter, then the working dimensions for those still unset.
        public void set(sectionSetter setter, section_preferences working, PersistedCrossSectionModel section = null)
        {
            if (section != null) setter.set(this, section);
            setUnset(working);
        }

        // Sets the dimensions still zero from the working ones.
        protected abstract void setUnset(section_preferences working);

        // Sets the dimension the expression names to the working value read from the preferences.
        protected void assign<T>(section_preferences preferences, Func<section_preferences, double> working, Expression<Func<T, double>> dimension)
        {
            ((PropertyInfo)((MemberExpression)dimension.Body).Member).SetValue(this, working(preferences));
        }
    }

    // A section of a web and flanges: U-channel, I-beam, T-beam.
    abstract class FlangedBeamModel<T> : ShapedBeamModel where T : FlangedBeamModel<T>
    {
        public double flangeWidth { get; set; }
        public double flangeThickness { get; set; }
        public double webDepth { get; set; }
        public double webThickness { get; set; }

        protected FlangedBeamModel(string modelId) : base(modelId) { }

        public override double effectiveDimension => webDepth;

        // The working flange width, flange thickness, web depth and web thickness for this shape.
        protected abstract (double, double, double, double) workingOf(section_preferences working);

        protected override void setUnset(section_preferences working)
        {
            var (fw, ft, wd, wt) = workingOf(working);
            if (flangeWidth == 0) flangeWidth = fw;
            if (flangeThickness == 0) flangeThickness = ft;
            if (webDepth == 0) webDepth = wd;
            if (webThickness == 0) webThickness = wt;
        }

        public T set(section_preferences preferences,
            Func<section_preferences, double> flangeWidthOf, Expression<Func<T, double>> flangeWidth,
            Func<section_preferences, double> flangeThicknessOf, Expression<Func<T, double>> flangeThickness,
            Func<section_preferences, double> webDepthOf, Expression<Func<T, double>> webDepth,
            Func<section_preferences, double> webThicknessOf, Expression<Func<T, double>> webThickness)
        {
            assign(preferences, flangeWidthOf, flangeWidth);
            assign(preferences, flangeThicknessOf, flangeThickness);
            assign(preferences, webDepthOf, webDepth);
            assign(preferences, webThicknessOf, webThickness);
            return (T)this;
        }
    }

    class UShape : FlangedBeamModel<UShape>
    {
        public UShape(string modelId) : base(modelId) { }

        protected override CrossSectionShapeModel section() => new CChannelCrossSectionModel { totalHeight = m(webDepth), middleSectionThickness = m(webThickness),
            topSectionLength = m(flangeWidth), topSectionThickness = m(flangeThickness), bottomSectionLength = m(flangeWidth), bottomSectionThickness = m(flangeThickness) };

        protected override (double, double, double, double) workingOf(section_preferences w) =>
            (w.ushape_workingFlangeWidth, w.ushape_workingFlangeThickness, w.ushape_workingWebDepth, w.ushape_workingWebThickness);
    }

    class IShape : FlangedBeamModel<IShape>
    {
        public IShape(string modelId) : base(modelId) { }

        protected override CrossSectionShapeModel section() => new IBeamCrossSectionModel { totalHeight = m(webDepth), middleSectionThickness = m(webThickness),
            topSectionLength = m(flangeWidth), topSectionThickness = m(flangeThickness), bottomSectionLength = m(flangeWidth), bottomSectionThickness = m(flangeThickness) };

        protected override (double, double, double, double) workingOf(section_preferences w) =>
            (w.ishape_workingFlangeWidth, w.ishape_workingFlangeThickness, w.ishape_workingWebDepth, w.ishape_workingWebThickness);
    }

    class TBeam : FlangedBeamModel<TBeam>
    {
        public TBeam(string modelId) : base(modelId) { }

        protected override CrossSectionShapeModel section() => new TBeamCrossSectionModel { totalHeight = m(webDepth), middleSectionThickness = m(webThickness),
            topSectionLength = m(flangeWidth), topSectionThickness = m(flangeThickness) };

        protected override (double, double, double, double) workingOf(section_preferences w) =>
            (w.tbeam_workingFlangeWidth, w.tbeam_workingFlangeThickness, w.tbeam_workingWebDepth, w.tbeam_workingWebThickness);
    }

    class CircularBeam : ShapedBeamModel
    {
        public double outerDiameter { get; set; }
        public double wallThickness { get; set; }

        public CircularBeam(string modelId) : base(modelId) { }

        public override double effectiveDimension => outerDiameter;

        protected override CrossSectionShapeModel section() => new RoundPipeCrossSectionModel { outerDiameter = m(outerDiameter), innerDiameter = m(outerDiameter - 2 * wallThickness) };

        protected override void setUnset(section_preferences working)
        {
            if (outerDiameter == 0) outerDiameter = working.circle_workingOuterDiameter;
            if (wallThickness == 0) wallThickness = working.circle_workingWallThickness;
        }

        public CircularBeam set(section_preferences preferences,
            Func<section_preferences, double> outerDiameterOf, Expression<Func<CircularBeam, double>> outerDiameter,
            Func<section_preferences, double> wallThicknessOf, Expression<Func<CircularBeam, double>> wallThickness)
        {
            assign(preferences, outerDiameterOf, outerDiameter);
            assign(preferences, wallThicknessOf, wallThickness);
            return this;
        }
    }

    // How a template design takes a stored section's dimensions; none keeps its own.
    class sectionSetter
    {
        public static readonly sectionSetter none = new sectionSetter(null);

        readonly Action<ShapedBeamModel, PersistedCrossSectionModel> apply;

        public sectionSetter(Action<ShapedBeamModel, PersistedCrossSectionModel> apply)
        {
            this.apply = apply;
        }

        public void set(ShapedBeamModel model, PersistedCrossSectionModel section) => apply?.Invoke(model, section);
    }
}

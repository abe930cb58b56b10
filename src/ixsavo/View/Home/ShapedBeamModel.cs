using System;
using System.Linq.Expressions;
using System.Reflection;
using jalrofen.app;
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

        // The design's material, when it has one.
        public Optional<material_model> resolveMaterialModel(user_context userContext) => Optional<material_model>.of(material);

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
    }

    class IShape : FlangedBeamModel<IShape>
    {
        public IShape(string modelId) : base(modelId) { }
    }

    class TBeam : FlangedBeamModel<TBeam>
    {
        public TBeam(string modelId) : base(modelId) { }
    }

    class CircularBeam : ShapedBeamModel
    {
        public double outerDiameter { get; set; }
        public double wallThickness { get; set; }

        public CircularBeam(string modelId) : base(modelId) { }

        public override double effectiveDimension => outerDiameter;

        public CircularBeam set(section_preferences preferences,
            Func<section_preferences, double> outerDiameterOf, Expression<Func<CircularBeam, double>> outerDiameter,
            Func<section_preferences, double> wallThicknessOf, Expression<Func<CircularBeam, double>> wallThickness)
        {
            assign(preferences, outerDiameterOf, outerDiameter);
            assign(preferences, wallThicknessOf, wallThickness);
            return this;
        }
    }
}

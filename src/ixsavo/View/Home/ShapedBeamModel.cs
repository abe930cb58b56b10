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
}

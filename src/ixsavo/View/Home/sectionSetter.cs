using System;
using System.Linq.Expressions;
using System.Reflection;
using jalrofen.numerics;

namespace ixsavo.model.design
{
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

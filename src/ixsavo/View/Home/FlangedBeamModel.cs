/*
 * Shared base for the flanged templates: four dimensions in metres, with web depth as the sizing
 * dimension. Zero dimensions are filled from the per-shape tuple a subclass returns from
 * workingOf. The typed set copies chosen preference values into properties named by expressions. T
 * is the concrete subclass, so set returns that subclass for chaining.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using jalrofen.app;
using jalrofen.numerics;
using beamer.model.crosssection;

namespace ixsavo.model.design
{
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
            // The tuple order is flange width, flange thickness, web depth, web thickness. A
            // subclass returning them in another order fills the wrong dimensions.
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
            // This cast holds only because each subclass names itself as T, as in IShape :
            // FlangedBeamModel<IShape>.
            return (T)this;
        }
    }
}

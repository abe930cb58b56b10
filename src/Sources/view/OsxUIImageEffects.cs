/*
 * Blurs and re-saturates what is already drawn in an offscreen graphics context. ApplyBlur reads
 * the context's layer into Core Image, runs a Gaussian blur and then a color-controls filter, and
 * draws the result back into the same native context.
 */
using System.Runtime.CompilerServices;
using CoreGraphics;
using CoreImage;
using AppKit;
using Foundation;
using Quartz;

using CIAffineTransform = CoreImage.CIAffineTransform;
using CIGaussianBlur = CoreImage.CIGaussianBlur;
using CISaturationBlendMode = CoreImage.CISaturationBlendMode;
using CIColorBurnBlendMode =  CoreImage.CIColorBurnBlendMode;
using CIColorControls =  CoreImage.CIColorControls;
using CIColorBlendMode =  CoreImage.CIColorBlendMode;
using CILinearToSRGBToneCurve =  CoreImage.CILinearToSRGBToneCurve;
using CISRGBToneCurveToLinear =  CoreImage.CISRGBToneCurveToLinear;
using CISourceOverCompositing =  CoreImage.CISourceOverCompositing;

using jalrofen.drawing;
using jalrofen.vectors;
using _mi = System.Runtime.CompilerServices.MethodImplOptions;

namespace jalrofen.view {
    internal static class OsxUIImageEffects {

        [MethodImpl(_mi.NoInlining)]
        public static void ApplyBlur(OsxGraphics g, double? blurRadius, double? saturationDeltaFactor){
            // Only an offscreen bitmap can be read back; a window's context is drawn straight to the screen.
            var layer = g.NativeLayer;
            if (layer == null)
                return;

            var input = new CoreImage.CIImage(layer);
            var blur = new CIGaussianBlur { InputImage = input, Radius = (float)(blurRadius ?? 0) };
            // A null radius becomes 0, and a null factor becomes 1, the neutral saturation.
            var saturation = new CIColorControls { InputImage = blur.OutputImage, Saturation = (float)(saturationDeltaFactor ?? 1) };
            // Source and target are both the input's extent, so the blurred image is drawn at its
            // old place and size. The blur's spill beyond the edges is cut off.
            CIContext.FromContext(g.NativeGraphics).DrawImage(saturation.OutputImage, input.Extent, input.Extent);
        }
    }
}

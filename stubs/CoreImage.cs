// Stand-in for Xamarin.Mac (CoreImage): filters keep their inputs and hand on their input image unchanged,
// and a context accepts drawing calls and draws nothing (no renderer).
using System;
using CoreGraphics;
using Foundation;

namespace CoreImage
{
    public class CIImage : NSObject
    {
        public CIImage(CGLayer layer) { Extent = new CGRect(0, 0, layer.Size.Width, layer.Size.Height); }
        public CGRect Extent { get; }
    }

    public class CIFilter : NSObject
    {
        public CIImage InputImage { get; set; }
        /// <summary>The filtered image: with no renderer, the input image.</summary>
        public virtual CIImage OutputImage => InputImage;
    }

    public class CIGaussianBlur : CIFilter
    {
        public float Radius { get; set; } = 10;
    }

    public class CIColorControls : CIFilter
    {
        public float Saturation { get; set; } = 1;
    }

    public class CIAffineTransform : CIFilter { }
    public class CISaturationBlendMode : CIFilter { }
    public class CIColorBurnBlendMode : CIFilter { }
    public class CIColorBlendMode : CIFilter { }
    public class CILinearToSRGBToneCurve : CIFilter { }
    public class CISRGBToneCurveToLinear : CIFilter { }
    public class CISourceOverCompositing : CIFilter { }

    public class CIContext : NSObject
    {
        public static CIContext FromContext(CGContext ctx) => new CIContext();
        public void DrawImage(CIImage image, CGRect inRectangle, CGRect fromRectangle) { }
    }
}

// Stand-in for Xamarin.Mac (CoreGraphics): geometry structs, and a context that accepts drawing calls and draws nothing.
using System;

namespace System
{
    /// <summary>The platform's native floating-point number.</summary>
    public readonly struct nfloat : IComparable<nfloat>, IEquatable<nfloat>
    {
        readonly double v;
        public nfloat(double value) { v = value; }
        public static readonly nfloat MaxValue = new nfloat(double.MaxValue);
        public static readonly nfloat MinValue = new nfloat(double.MinValue);
        public static implicit operator double(nfloat f) => f.v;
        public static implicit operator nfloat(double d) => new nfloat(d);
        public static explicit operator float(nfloat f) => (float)f.v;
        public static explicit operator int(nfloat f) => (int)f.v;
        public int CompareTo(nfloat other) => v.CompareTo(other.v);
        public bool Equals(nfloat other) => v.Equals(other.v);
        public override bool Equals(object obj) => obj is nfloat f && Equals(f);
        public override int GetHashCode() => v.GetHashCode();
        public override string ToString() => v.ToString();
    }
}

namespace CoreGraphics
{
    public struct CGPoint : IEquatable<CGPoint>
    {
        public nfloat X, Y;
        public CGPoint(double x, double y) { X = x; Y = y; }
        public static readonly CGPoint Empty = new CGPoint(0, 0);
        public bool Equals(CGPoint o) => X.Equals(o.X) && Y.Equals(o.Y);
        public override bool Equals(object obj) => obj is CGPoint p && Equals(p);
        public override int GetHashCode() => HashCode.Combine(X, Y);
        public static bool operator ==(CGPoint a, CGPoint b) => a.Equals(b);
        public static bool operator !=(CGPoint a, CGPoint b) => !a.Equals(b);
        public override string ToString() => $"{{X={X}, Y={Y}}}";
    }

    public struct CGSize : IEquatable<CGSize>
    {
        public nfloat Width, Height;
        public CGSize(double width, double height) { Width = width; Height = height; }
        public static readonly CGSize Empty = new CGSize(0, 0);
        public bool Equals(CGSize o) => Width.Equals(o.Width) && Height.Equals(o.Height);
        public override bool Equals(object obj) => obj is CGSize s && Equals(s);
        public override int GetHashCode() => HashCode.Combine(Width, Height);
        public static bool operator ==(CGSize a, CGSize b) => a.Equals(b);
        public static bool operator !=(CGSize a, CGSize b) => !a.Equals(b);
        public override string ToString() => $"{{Width={Width}, Height={Height}}}";
    }

    public struct CGRect : IEquatable<CGRect>
    {
        public CGPoint Location;
        public CGSize Size;
        public CGRect(double x, double y, double width, double height) { Location = new CGPoint(x, y); Size = new CGSize(width, height); }
        public CGRect(CGPoint location, CGSize size) { Location = location; Size = size; }
        public static readonly CGRect Empty = new CGRect(0, 0, 0, 0);
        public nfloat X { get => Location.X; set => Location.X = value; }
        public nfloat Y { get => Location.Y; set => Location.Y = value; }
        public nfloat Width { get => Size.Width; set => Size.Width = value; }
        public nfloat Height { get => Size.Height; set => Size.Height = value; }
        public nfloat Left => X;
        public nfloat Top => Y;
        public nfloat Right => X + Width;
        public nfloat Bottom => Y + Height;
        /// <summary>
        /// These take the rect as given, so with a negative width or height they report the far
        /// edge as the minimum, and Contains matches no point; Core Graphics standardizes the rect
        /// first.
        /// </summary>
        public nfloat GetMinX() => X;
        public nfloat GetMinY() => Y;
        public nfloat GetMaxX() => X + Width;
        public nfloat GetMaxY() => Y + Height;
        public bool Contains(CGPoint p) => p.X >= X && p.X < X + Width && p.Y >= Y && p.Y < Y + Height;
        public bool Equals(CGRect o) => Location == o.Location && Size == o.Size;
        public override bool Equals(object obj) => obj is CGRect r && Equals(r);
        public override int GetHashCode() => HashCode.Combine(Location, Size);
        public static bool operator ==(CGRect a, CGRect b) => a.Equals(b);
        public static bool operator !=(CGRect a, CGRect b) => !a.Equals(b);
        public override string ToString() => $"{{X={X},Y={Y},Width={Width},Height={Height}}}";
    }

    public class CGColor
    {
        public CGColor(double red, double green, double blue, double alpha) { Components = new nfloat[] { red, green, blue, alpha }; }
        public nfloat[] Components { get; }
    }

    public class CGColorSpace : IDisposable
    {
        public static CGColorSpace CreateDeviceRGB() => new CGColorSpace();
        public void Dispose() { }
    }

    public enum CGLineCap { Butt, Round, Square }
    public enum CGLineJoin { Miter, Round, Bevel }

    /// <summary>Accepts the drawing calls and draws nothing: there is no renderer behind the stand-in.</summary>
    public class CGContext : IDisposable
    {
        public void SaveState() { }
        public void RestoreState() { }
        public void TranslateCTM(double tx, double ty) { }
        public void ScaleCTM(double sx, double sy) { }
        public void RotateCTM(double angle) { }
        public void ClipToRect(CGRect rect) { }
        public void EOClip() { }
        public void ConcatCTM(CGAffineTransform transform) { }
        public void DrawLayer(CGLayer layer, CGRect rect) { }
        public void SetLineWidth(double width) { }
        public void SetLineCap(CGLineCap cap) { }
        public void SetLineJoin(CGLineJoin join) { }
        public void SetMiterLimit(double limit) { }
        public void SetLineDash(double phase, nfloat[] lengths) { }
        public void SetStrokeColor(CGColor color) { }
        public void SetFillColor(CGColor color) { }
        public void SetStrokeColor(double r, double g, double b, double a) { }
        public void SetFillColor(double r, double g, double b, double a) { }
        public void MoveTo(double x, double y) { }
        public void AddLineToPoint(double x, double y) { }
        public void AddLines(CGPoint[] points) { }
        public void AddArc(double x, double y, double radius, double startAngle, double endAngle, bool clockwise) { }
        public void ClosePath() { }
        public void BeginPath() { }
        public void StrokePath() { }
        public void FillPath() { }
        public void DrawPath(CGPathDrawingMode mode) { }
        public void FillRect(CGRect rect) { }
        public void StrokeRect(CGRect rect) { }
        public void FillEllipseInRect(CGRect rect) { }
        public void StrokeEllipseInRect(CGRect rect) { }
        public void Flush() { }
        public void Dispose() { }
    }

    public struct CGAffineTransform
    {
        /// <summary>
        /// This stub ignores all six arguments and holds no matrix, unlike Core Graphics, which
        /// keeps them as the transform's coefficients.
        /// </summary>
        public CGAffineTransform(double xx, double yx, double xy, double yy, double x0, double y0) { }
    }

    public enum CGPathDrawingMode { Fill, EOFill, Stroke, FillStroke, EOFillStroke }

    public class CGLayer : IDisposable
    {
        /// <summary>
        /// This is always an empty size here because nothing sets it, whereas a Core Graphics layer
        /// reports the size it was created with.
        /// </summary>
        public CGSize Size { get; }
        public void Dispose() { }
    }
}

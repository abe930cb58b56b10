using System;
using jalrofen.vectors;

namespace ixsavo.view.design.frame {
  static class FrameEditorExtensions {
    /// <summary>The point moved by a 3x3 transform (x, y, 1).</summary>
    public static Vector transformUsing(this Vector v, Matrix m) {
      var p = new Vector(v.x, v.y, 1.0);
      p.TransformAsAPoint(m);
      return new Vector(p.x, p.y);
    }

    public static void ifTrue(this bool value, Action action) {
      if (value) action();
    }
  }
}

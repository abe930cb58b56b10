using beamer.scenarios;

namespace ixsavo.view.beam
{
    class LabelLayout:LineLayout
    {
		readonly double ExpectedLabelHeight;

		// Where the label is drawn: its centre, the shifts of its two rows, whether it may drift and which
		// way it is nudged when labels overlap, and which side of the centre it hangs from.
		public double x, y, yShift1, yShift2;
		public bool allowDrift, nudgeDirectionUp;
		public ixsavo.view.render.RenderText.pivot pivot = ixsavo.view.render.RenderText.pivot.CENTER;
		public jalrofen.vectors.Vector offset = jalrofen.vectors.Vector.Zero;

		public LabelLayout() { ExpectedLabelHeight = beamer.common.render.RenderConstants.DefaultFontHeightAtScreenScale1; }

		/// <summary>
		/// A layout made this way keeps the CENTER pivot and a zero offset.
		/// </summary>
		public static LabelLayout getScreenCentered(double x, double y, double yShift1, double yShift2, bool allowDrift, bool nudgeDirectionUp) =>
			new LabelLayout { x = x, y = y, yShift1 = yShift1, yShift2 = yShift2, allowDrift = allowDrift, nudgeDirectionUp = nudgeDirectionUp };

		/// <summary>
		/// This is a shallow copy, so every copy shares the same offset Vector. The methods below
		/// replace offset rather than change it, which keeps the original layout untouched.
		/// </summary>
		LabelLayout copy() => (LabelLayout)MemberwiseClone();

		// The centre the label is drawn about.
		public jalrofen.vectors.Vector center => new jalrofen.vectors.Vector(x, y + yShift1) + offset;

		// Keeps the label out of the band [range] below its centre: moved above it when it falls inside.
		public LabelLayout subtractYRange(Range range)
		{
			// Range keeps a <= b, so the band runs from -b to -a. For example, with a=2, b=10,
			// y=-5 and no shift, y drops by 5 to -10, which lands the label on -b.
			var r = copy();
			var below = r.y + r.yShift1;
			if (below > -range.b && below < -range.a)
				r.y -= below + range.b;
			return r;
		}

		public LabelLayout adjustOriginY(double dy1, double dy2)
		{
			var r = copy();
			r.yShift1 += dy1;
			r.yShift2 += dy2;
			return r;
		}

		// The layout pivoted and offset; null keeps what the layout has.
		public LabelLayout pivotAndOffset(double? dx, double? dy, ixsavo.view.render.RenderText.pivot? pivot, jalrofen.vectors.Vector offset)
		{
			var r = copy();
			if (dx.HasValue) r.x += dx.Value;
			if (dy.HasValue) r.y += dy.Value;
			if (pivot.HasValue) r.pivot = pivot.Value;
			if (offset != null) r.offset = offset;
			return r;
		}


		public double SpacingBetweenLabels
		{
			get
			{
				var margin = 1.5;
				// For example, a 12-high font gives a spacing of 13.5.
				return ExpectedLabelHeight + margin;
			}
		}
    }
}

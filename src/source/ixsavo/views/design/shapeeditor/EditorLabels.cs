using System;
using jalrofen.drawing;
using jalrofen.view;
using ixsavo.view.beam;

namespace ixsavo.view.design.shapeeditor
{
	/// <summary>A label a shape-editor view holds (the selected marker): laid out, drawn and touched there.</summary>
	static class EditorLabels
	{
		public static void layout(this BindableLabelController label, rectangle area)
		{
			label.LabelLayout = LabelLayout.getScreenCentered(area.x + area.width / 2, area.y + area.height / 2, 0, 0, allowDrift: false, nudgeDirectionUp: false);
			label.updateScreenPosition();
		}

		public static void paint(this BindableLabelController label, IGraphics g) => label.Label.draw(g);

		/// <summary>A touch ending off the label ends its editing.</summary>
		public static void touchesEnded(this BindableLabelController label, touch_args args)
		{
			var hit = label.Label.maybeHitRegion;
			if (hit == null || !hit.Value.IntersectsWith(new rectangle(args.location.x, args.location.y, 0, 0)))
				label.onStopEditing();
		}
	}
}

using System;
using jalrofen.drawing;
using jalrofen.view;
using ixsavo.view.beam;

namespace ixsavo.view.design.shapeeditor
{
	partial class CrossSectionLabelController
	{
		/// <summary>The shape's frame the dimension spans, and whether the label stands under it (a width) or beside it (a height).</summary>
		rectangle _dimensionFrame;
		bool _below;

		public void invertVerticalFrame(rectangle frame) { _dimensionFrame = frame; _below = true; }
		public void invertHorizontalFrame(rectangle frame) { _dimensionFrame = frame; _below = false; }

		/// <summary>Centres the label under (or beside) the dimension's frame, kept inside the view.</summary>
		public void layout(rectangle bounds)
		{
			var f = _dimensionFrame;
			var x = _below ? f.x + f.width / 2 : Math.Min(f.x + f.width + 24, bounds.x + bounds.width - 24);
			var y = _below ? Math.Min(f.y + f.height + 12, bounds.y + bounds.height - 12) : f.y + f.height / 2;
			LabelLayout = LabelLayout.getScreenCentered(x, y, 0, 0, allowDrift: false, nudgeDirectionUp: false);
			updateScreenPosition();
		}

		/// <summary>Draws the dimension the label is bound to, with its units.</summary>
		public void paint(IGraphics g)
		{
			MarkerValue = _modelBinding.getter();
			Label.nextState.labelRenderInfo.text = displayValue + " " + displayUnits;
			Label.nextState.labelRenderInfo.color = ThemeController.instance.currentTheme.inputTextColor;
			Label.layoutText(null);
			Label.draw(g);
		}

		/// <summary>Whether the label is being edited.</summary>
		public bool isUIActive => hasFocus;

		public void resetInteraction()
		{
			hasFocus = false;
			onStopEditing();
		}
	}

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

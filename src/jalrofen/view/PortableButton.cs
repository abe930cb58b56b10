/*
 * Draws a titled button in one of two stylesheets and switches to the highlighted one while
 * hovered. When triggered, it raises onTapWithoutDrag after the base handling. Hover changes,
 * finished async actions, theme changes and the delayUnhighlight setter each request a redraw. The
 * next paint reads CurrentStyle to choose its colours. paint draws, in order: a shadow band under
 * a clip, a colour fill, the subclass background hook, a translucent overlay, and the subclass
 * foreground hook, which centres the title by default. applyTheme rewrites both stylesheets'
 * colours from a theme, using flags for selected, accent or greyed-out states.
 */
namespace jalrofen.view
{
	using jalrofen.util;
	using jalrofen.xrpc;
	using jalrofen.config;
	using jalrofen.drawing;
	using jalrofen.text;
	using System;
	using System.Collections.Generic;

	internal class PortableButton : APortableView
	{
		/// <summary>
		/// stylesheet is a value type, since lastRenderedStyle holds it as a nullable and reads
		/// .Value. Code that edits a copy must therefore assign it back, as applyTheme does.
		/// </summary>
		public stylesheet NormalStyle;
		public stylesheet HighlightedStyle;

		/// <summary>The button's title.</summary>
		public string text { get; set; }

		/// <summary>The colours the button is drawn in (its normal style's).</summary>
		public void setForeground(color color) => NormalStyle.ForegroundColor = color;
		public void setBackground(color color) => NormalStyle.BackgroundColor = color;

		/// <summary>
		/// Colour of the shadow band; when it is null, paint uses the current style's background
		/// instead.
		/// </summary>
		private color? _shadowColor;
		double width => frame.width;
		double height => frame.height;
		private bool _delayUnhighlight;
		private Func<bool> _allowHoverHighlight;
		/// <summary>
		/// The last value passed to setHover. It is volatile so that the read in CurrentStyle sees
		/// the latest write without a lock.
		/// </summary>
		private volatile bool instantHoverValue;
		/// <summary>
		/// A second flag that keeps the highlighted style; unhighlight clears it when hover ends.
		/// </summary>
		private bool pendingDelayedUnhighlight;
		/// <summary>
		/// The style seen at the last invalidateIfStyleChanged. It is null until the first call, so
		/// that call always redraws.
		/// </summary>
		private stylesheet? lastRenderedStyle;
		
		protected stylesheet CurrentStyle
		{
			get
			{
				// Either flag selects HighlightedStyle: with hover false but
				// pendingDelayedUnhighlight still true, the button is still drawn highlighted.
				if (instantHoverValue || pendingDelayedUnhighlight)
				{
					return this.HighlightedStyle;
				}
				return this.NormalStyle;
			}
		}
		
		color? shadowColor
		{
			set
			{
				this._shadowColor = value;
			}
		}

		public bool delayUnhighlight
		{
			set
			{
				// The flag also scales the overlay alpha in paint from 0.75 to 0.675, so the
				// setter requests a redraw.
				_delayUnhighlight = value;
				invalidate(InvalidationFlags.Redisplay);
			}
		}
		
		public Func<bool> allowHoverHighlight
		{
			set
			{
				this._allowHoverHighlight = value;
			}
		}

		public override void setHover(bool value)
		{
			// Stored first, so CurrentStyle already reflects the new state when invalidate runs at
			// the end of the method.
			this.instantHoverValue = value;
			// Leaving hover also drops any pending delayed unhighlight, so the next paint uses
			// NormalStyle.
			if (!value)
			{
				unhighlight();
			}
			
			base.setHover(value);

			invalidate(InvalidationFlags.Redisplay);
		}

		private void unhighlight()
		{
			this.pendingDelayedUnhighlight = false;
		}
		
		/// <summary>Draws the button again (Redisplay: its look changed).</summary>
		public void invalidate(InvalidationFlags flags) => invalidate();

		/// <summary>
		/// Redraws through the same invalidate path as hover changes once an asynchronous action
		/// finishes.
		/// </summary>
		protected override void onDoneAsyncAction()
		{
			invalidate(InvalidationFlags.Redisplay);
		}

		public override void paint(IGraphics graphics)
		{
			base.paint(graphics);
			using (Perf.Measure("PortableButton.paint"))
			{
				// These checks run only in debug builds; otherwise paint goes on with whatever
				// size the frame has.
				System.Diagnostics.Debug.Assert(width > 0);
				System.Diagnostics.Debug.Assert(height > 0);

				var w = width;
				var h = this.height;
				
				// Transparent when the current style has no background. This colour is the
				// shadow's fallback and the base of the overlay later on.
				var currentStyle_Bg = this.CurrentStyle.BackgroundColor ?? colors.Transparent;
				


				#region Paint Shadow
				// The shadow is drawn under a clip to the button's own bounds, which is ended
				// before the main drawing starts.
				var clip = new rectangle(0, 0, w, h);
				graphics.BeginClip(clip);

				{
					// With proportion 0, drawShadow's band is Math.Max(1, ceil(0)) = 1 line, drawn
					// at t = 0, that is in the full start colour.
					var proportion = 0.0;
					var shadowColor = this._shadowColor ?? currentStyle_Bg;
					var startColor = shadowColor;
					// The same colour with alpha 0 is the far end of the fade.
					var endColor = color.FromArgb(0, startColor);
					// The outer band starts at y = h + offset, here h itself, just below the
					// button's bottom edge.
					drawShadow(graphics, clip, w, h, false, startColor, endColor, 0, proportion);

					// A second, inner band along the bottom edge, at y = h - 1 for offset 0, is
					// drawn only when this domSetting flag is on.
					if (domSetting.ShadowMatch)
					{
						startColor = shadowColor;
						endColor = color.FromArgb(0, startColor);
						drawShadow(graphics, clip, w, h, true, startColor, endColor, 0, proportion);
					}
				}
				graphics.EndClip();
				#endregion
				
				#region Clip & Transform.
				// These are identity values: a zero translation and a unit scale leave drawing
				// coordinates as the frame's.
				float tx = 0;
				float ty = 0;
				float scaleX = 1;
				float scaleY = 1;

				// The stored transform and this clip are undone by ResetTransform and EndClip at
				// the end of paint.
				graphics.StoreTransform();
				graphics.BeginClip(new rectangle(0, 0, w, h));
				graphics.translate(tx, ty);
				graphics.scale(scaleX, scaleY);
				#endregion
				
				#region Calculate Color
				var bgColor = this.CurrentStyle.BackgroundColor ?? colors.Transparent;

				// Both factors fall back to white. If NormalStyle has no background, the two
				// products below leave bgColor unchanged.
				var taperScale = this.NormalStyle.BackgroundColor ?? colors.White;
				var taperImageScale = this.NormalStyle.BackgroundColor ?? colors.White;
				
				// Channel-wise product of normal background squared and current background. For
				// example, a white normal background with current (0.5, 0.5, 0.5, 1) fills with
				// (0.5, 0.5, 0.5, 1).
				var taperColor = multiply(multiply(taperScale, taperImageScale), bgColor);
				#endregion

				graphics.FillRectangle(new SolidBrush(taperColor), 0, 0, w, h);

				// The subclass background is drawn after the fill and before the overlay, still
				// inside the clip.
				this.drawBackgroundHandler(graphics);

				// Resets away the translation and scale above, so the overlay and foreground are
				// drawn in frame coordinates, then stores that state again.
				graphics.ResetTransform();
				graphics.StoreTransform();

				// Overlay opacity factor: 0.75 by default, or 0.75 × 0.9 = 0.675 with
				// delayUnhighlight set.
				var alpha = 0.75;

				if (this._delayUnhighlight)
				{
					alpha *= 0.9f;
				}

				// The current background laid over white, then drawn with its own alpha scaled by
				// the factor above. An opaque colour ends at alpha 0.75.
				var overlayColor = currentStyle_Bg.transparentOver(jalrofen.drawing.colors.White);
				graphics.FillRectangle(new SolidBrush(new color(overlayColor.r, overlayColor.g, overlayColor.b, (float)(overlayColor.a * alpha))), 0, 0, w, h);

				drawForegroundHandler(graphics);
				
				graphics.EndClip();
				graphics.ResetTransform();
			}
		}


		/// <summary>
		/// Hook for subclasses, empty here; paint calls it after the fill while the clip and
		/// transform are still in force.
		/// </summary>
		protected virtual void drawBackgroundHandler(jalrofen.drawing.IGraphics g)
		{
		}

		/// <summary>A band below the button (above its bottom edge when inner), fading from startColor to endColor.</summary>
		void drawShadow(IGraphics g, rectangle clip, double w, double h, bool inner, color startColor, color endColor, double offset, double proportion)
		{
			// Band height in whole lines, at least one. For example, proportion 0.25 with h = 40
			// gives 10 lines.
			var band = Math.Max(1, Math.Ceiling(proportion * h));
			for (var i = 0; i < band; i++)
			{
				// t runs from 0 at the first line to 1 at the last, so colours interpolate
				// linearly from startColor to endColor. A one-line band uses t = 0 only.
				var t = band > 1 ? i / (band - 1) : 0;
				var c = new color(startColor.r + (endColor.r - startColor.r) * t, startColor.g + (endColor.g - startColor.g) * t, startColor.b + (endColor.b - startColor.b) * t, startColor.a + (endColor.a - startColor.a) * t);
				// Outer bands grow downward from h + offset; inner ones grow upward from h - 1 -
				// offset.
				var y = inner ? h - 1 - offset - i : h + offset + i;
				// Lines outside the clip's vertical span, widened by the band height, are not
				// drawn.
				if (y >= clip.y && y < clip.y + clip.height + band)
				{
					g.DrawLine(new Pen(c, 1), clip.x, y, clip.x + w, y);
				}
			}
		}

		/// <summary>
		/// Channel-wise product of all four channels, so a colour with every channel at 1 leaves
		/// the other unchanged.
		/// </summary>
		static color multiply(color x, color y) => new color(x.r * y.r, x.g * y.g, x.b * y.b, x.a * y.a);
		
		protected virtual void drawForegroundHandler(jalrofen.drawing.IGraphics g)
		{
			// The title, centred, in the style's colour and font (the body text's size where it sets none).
			if (!string.IsNullOrEmpty(text))
				g.DrawString(text, CurrentStyle.Font ?? new Font(null, 13), new SolidBrush(CurrentStyle.color), width / 2, height / 2, HorizontalAlignment.Center, VerticalAlignment.Center);
		}

		#region For domSetting: Paintable-specific
		/// <summary>
		/// Redraws only when CurrentStyle differs by Equals from the style recorded here, so
		/// repeated calls with an unchanged hover state do nothing.
		/// </summary>
		public void invalidateIfStyleChanged()
		{
			var oldValue = lastRenderedStyle;
			var newValue = this.CurrentStyle;

			if (oldValue == null || !oldValue.Value.Equals(newValue))
			{
				lastRenderedStyle = newValue;
				invalidate(InvalidationFlags.Redisplay);
			}
		}
		

		public void applyTheme(jalrofen.core.config.theme theme, stylesheet baseStyle, color? prerenderBackground = null, bool isSelected = false, bool isGrayedOut = false, bool useAccent = false)
		{
			{
				// The normal colours start from the base style.
				var textColor = baseStyle.ForegroundColor;
				var backgroundColor = baseStyle.BackgroundColor;
			
				// A prerender background is blended under the base background only when both are
				// set.
				if (prerenderBackground != null && backgroundColor != null) {
					backgroundColor = backgroundColor.Value.transparentOver(prerenderBackground.Value);
				}

				// Highlight colours default to the base style's colours, without the prerender
				// blend.
				var highlightBgColor = baseStyle.BackgroundColor;
				var highlightTextColor = baseStyle.ForegroundColor;

				// Selection takes precedence over accent, and accent over greying out. In the
				// accent and greyed-out cases, the normal background drops the blend made above.
				if (isSelected)
				{
					textColor = theme.selected.foreground;
					backgroundColor = theme.selected.background;
					
					highlightBgColor = theme.selected.background;
					highlightTextColor = theme.selected.foreground;
				}
				else if (useAccent)
				{
					textColor = theme.accent.foreground;
					backgroundColor = baseStyle.BackgroundColor;
					
					highlightBgColor = theme.accent.background;
					highlightTextColor = theme.accent.foreground;
				}
				else if (isGrayedOut)
				{
					// Greying out changes only the normal text colour; the highlighted style keeps
					// the base style's colours.
					textColor = theme.grayedOut.foreground;
					backgroundColor = baseStyle.BackgroundColor;
				}
				
				// Copy, edit and assign back: because stylesheet is a value type, the final
				// assignment is what updates the field.
				var normalStyle = this.NormalStyle;
				normalStyle.ForegroundColor = textColor;
				normalStyle.BackgroundColor = backgroundColor;

				this.NormalStyle = normalStyle;
								
				
				var highlightedStyle = this.HighlightedStyle;
				highlightedStyle.ForegroundColor = highlightTextColor;
				highlightedStyle.BackgroundColor = highlightBgColor;
				this.HighlightedStyle = highlightedStyle;
				
				this.invalidate(InvalidationFlags.Redisplay);
			}
		}
		#endregion

		/// <summary>Told when the button is tapped (clicked) without being dragged: the summary's close button.</summary>
		public event Action onTapWithoutDrag;

		/// <summary>
		/// The base handling runs first, then any subscribers to onTapWithoutDrag.
		/// </summary>
		public override void trigger()
		{
			base.trigger();
			onTapWithoutDrag?.Invoke();
		}
	}
}

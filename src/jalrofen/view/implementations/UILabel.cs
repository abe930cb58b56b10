/*
 * Darker is an opaque light gray, 0.85 on each channel.
 */
using System;
using System.Linq;
using jalrofen.drawing;
using ixsavo.view.crosssections.library;

namespace jalrofen.view
{
	static class UILabel
	{
		public static class DefaultAppearance
		{
			public static readonly label_appearance Darker = new label_appearance(new color(0.85, 0.85, 0.85, 1.0));
		}
	}
}

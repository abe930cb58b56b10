/*
 * One shared instance gives the platform's font family at 13 and 15 points, plus a fixed group box
 * bottom padding of 8.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using jalrofen.app;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.numerics;

namespace ixsavo.view.settings
{
	/// <summary>The platform's fonts and group box spacing.</summary>
	class platform_preferences
	{
		public static readonly platform_preferences current = new platform_preferences();
		/// <summary>
		/// A new Font is built on every read.
		/// </summary>
		public Font DefaultFont => new Font(Platform.Current?.IG?.FontFamily, 13);
		public Font RegularFont => new Font(Platform.Current?.IG?.FontFamily, 15);
		public double GroupBoxBottomPadding => 8;
	}
}

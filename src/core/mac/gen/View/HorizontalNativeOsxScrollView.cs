/*
 * A horizontal scroll view for macOS that adds no members of its own; all its behaviour comes from
 * the generic scroll view base.
 */
using System.Runtime.CompilerServices;
using AppKit;
using RaldaRio.Deflection;
using CoreGraphics;
using jalrofen.nativeEvent;
using jalrofen.vectors;

namespace jalrofen.view
{
	internal class HorizontalNativeOsxScrollView : AbstractNativeOsxScrollView<PortableScrollView>, INativeHorizontalScrollView
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HorizontalNativeOsxScrollView ()
		{

		}
	}
}

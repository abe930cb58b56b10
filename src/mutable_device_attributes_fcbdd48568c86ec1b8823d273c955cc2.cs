/*
 * Holds an optional window width and height as nullable doubles; both properties have only empty
 * setters, so the fields remain null.
 */
using System.Runtime.CompilerServices;
using AppKit;
using ObjCRuntime;
using jalrofen.adto;

namespace jalrofen.adto
{
	public struct mutable_device_attributes
	{
		private double? _windowWidth;
		private double? _windowHeight;
		public double? window_width { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public double? window_height { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
	}
}

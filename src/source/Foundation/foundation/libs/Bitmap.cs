/*
 * Holds a bitmap's pixel size and scale, and works out its logical size from them by dividing and
 * rounding up. Its native object is read and written under one lock. Brush only declares an
 * abstract list of class names.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using jalrofen.ui;

namespace jalrofen.drawing
{
	internal class Bitmap : Image
	{
		private int physicalWidthBacking, physicalHeightBacking;
		private double logicalScaleBacking;
		public int physicalWidth{get => physicalWidthBacking; protected set{physicalWidthBacking=value;}}
		public int physicalHeight{get => physicalHeightBacking; protected set{physicalHeightBacking=value;}}
		public double logicalScale{get => logicalScaleBacking; protected set{logicalScaleBacking=value;}}
		/// <summary>
		/// Rounds up, so a partial logical point counts as a whole one: 101 pixels at scale 2 gives
		/// 50.5, then 51.
		/// </summary>
		public int logicalWidth {get{return (int)Math.Ceiling(physicalWidth/logicalScale);}}
		public int logicalHeight {get{return (int)Math.Ceiling(physicalHeight/logicalScale);}}
		private object nativeObjectBacking;
		/// <summary>
		/// The getter and the setter both take nativeObjectLock, so every access to the backing
		/// field goes through the same lock.
		/// </summary>
		public object NativeObject{get{lock(nativeObjectLock){return nativeObjectBacking;}} set=>withNativeObjectLock(()=>nativeObjectBacking=value);}
		private readonly object nativeObjectLock = new object();
		private void withNativeObjectLock(Action action){lock(nativeObjectLock){action();}}

		public Bitmap(int physicalWidth, int physicalHeight, double logicalScale) : base()
		{
			this.physicalWidth = physicalWidth;
			this.physicalHeight = physicalHeight;
			this.logicalScale = logicalScale;
		}

		/// <summary>Its size on screen (logical points).</summary>
		public size size => new size(logicalWidth, logicalHeight);
	}
	
	public abstract class Brush
	{
		public abstract string[] classes {[MethodImpl(MethodImplOptions.NoInlining)]get;[MethodImpl(MethodImplOptions.NoInlining)]set;}
	}
}

using System;

namespace jalrofen.drawing
{
	partial struct rectangle
	{
		/// <summary>This rectangle on whole points: its corners rounded up.</summary>
		public rectangle ceiling() => new rectangle(Math.Ceiling(x), Math.Ceiling(y), Math.Ceiling(width), Math.Ceiling(height));
	}
}

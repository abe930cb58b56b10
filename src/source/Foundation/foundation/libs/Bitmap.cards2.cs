namespace jalrofen.drawing
{
	internal partial class Bitmap
	{
		/// <summary>Its size on screen (logical points).</summary>
		public size size => new size(logicalWidth, logicalHeight);
	}
}

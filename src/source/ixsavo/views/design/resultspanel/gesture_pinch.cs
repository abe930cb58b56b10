namespace NativeInterface.Bridge.gesture
{
	/// <summary>A pinch: which way the fingers moved, and by how much (in percent steps of the scale).</summary>
	class gesture_pinch
	{
		public enum direction { vertical, horizontal, both }
		public direction pinchDirection;
		public double focalPointDelta;
	}
}

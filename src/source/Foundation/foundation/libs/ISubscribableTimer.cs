using System;

namespace jalrofen.utils
{
	/// <summary>
	/// A frame timer: subscribers are called on each frame.
	/// </summary>
	internal interface ISubscribableTimer
	{
	}
}

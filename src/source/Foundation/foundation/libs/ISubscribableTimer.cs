using System;

namespace jalrofen.utils
{
	/// <summary>
	/// A frame timer: subscribers are called on each frame.
	/// </summary>
	internal interface ISubscribableTimer
	{
		int MillisecondsPerFrame { get; }

		void start(int millisecondsPerFrame);

		void subscribe(object key, Action a);

		void unsubscribe(object key);
	}
}

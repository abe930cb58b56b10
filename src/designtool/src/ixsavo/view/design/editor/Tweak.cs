using System;

namespace jalrofen.Tweak
{
	/// <summary>Switches between two ways of doing a thing on a build flag.</summary>
	internal static class utils
	{
		/// <summary>whenOn() when the flag has the value on, else whenOff().</summary>
		public static T toggle<T>(int flag, int on, Func<T> whenOn, Func<T> whenOff) => flag == on ? whenOn() : whenOff();
	}
}

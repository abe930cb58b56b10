using System;
using AppKit;

namespace jalrofen.view
{
	/// <summary>
	/// Runs view work on the main thread: at once when called there, else queued to it.
	/// </summary>
	internal static class AssertForceMainQueue
	{
		public static void perform(Action action)
		{
			NSApplication.SharedApplication.InvokeOnMainThread(action);
		}
	}
}

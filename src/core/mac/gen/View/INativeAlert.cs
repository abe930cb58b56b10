using System;

namespace jalrofen.view
{
	/// <summary>
	/// A question put to the user with two buttons; ButtonPressed gets true for the default one.
	/// </summary>
	internal interface INativeAlert
	{
		Action<bool> ButtonPressed { set; }

		void initialize (string text, string alternateButton, string defaultButton);
		void show ();
	}
}

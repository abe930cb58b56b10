/*
 * Wraps an NSAlert that reports the user's choice through one callback as a bool. One of the
 * initialize overloads must run before show, because show runs the alert that initialize builds.
 * show blocks in a modal run, then maps the returned button to true or false and passes it to
 * ButtonPressed if a callback was set.
 */
using System;
using System.Runtime.CompilerServices;
using AppKit;
using jalrofen.nativeEvent;

namespace jalrofen.view
{
	internal class NativeOsxAlert : INativeAlert
	{
		private NSAlert alert;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NativeOsxAlert ()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void initialize (string text, string button1)
		{
			alert = new NSAlert { MessageText = text };
			// Cancel is added first, so it is the first button and maps to false; button1 is
			// second and maps to true.
			alert.AddButton("Cancel");
			alert.AddButton(button1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void initialize (string text, string alternateButton, string defaultButton)
		{
			alert = new NSAlert {
				MessageText = text
			};
			// The alternate button is first and maps to false; the default button is second and
			// maps to true.
			alert.AddButton(alternateButton);
			alert.AddButton(defaultButton);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void wireEvents ()
		{
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void unwireEvents ()
		{
			
		}

		private Action<bool> __ButtonPressed;
        public Action<bool> ButtonPressed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                __ButtonPressed = value;
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void show ()
		{
			var ret = alert.RunModal();
			this.ShowDialogHandler(ret);
		}
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ShowDialogHandler(nint ret)
		{
			var buttonCount = 1;
			if (alert.Buttons.Length > 1) buttonCount++;
			
			// The modal result is cast to NSAlertButtonReturn: First, and any result outside the
			// three named cases, give false; Second and Third give true.
			NSAlertButtonReturn selection = (NSAlertButtonReturn)(long)ret;

			switch (selection) {
				case NSAlertButtonReturn.First: 
				{
					if (__ButtonPressed != null) __ButtonPressed(false);
					break;
				}
				case NSAlertButtonReturn.Second:
				{
					if (__ButtonPressed != null) __ButtonPressed(true);
					break;
				}
				case NSAlertButtonReturn.Third:
				{
					if (__ButtonPressed != null) __ButtonPressed(true);
					break;
				}

				default:
				{
					if (__ButtonPressed != null) __ButtonPressed(false);
					break;
				}
			}
		}
	}
}

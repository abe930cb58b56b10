namespace jalrofen.view
{
	using System;

	internal partial class PortableButton
	{
		/// <summary>Told when the button is tapped (clicked) without being dragged: the summary's close button.</summary>
		public event Action onTapWithoutDrag;

		public override void trigger()
		{
			base.trigger();
			onTapWithoutDrag?.Invoke();
		}
	}
}

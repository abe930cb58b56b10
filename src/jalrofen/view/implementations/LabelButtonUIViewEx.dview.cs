using System;

namespace jalrofen.view
{
	partial class LabelButtonUIViewEx
	{
		/// <summary>Applies a style (its font and colours) to the button.</summary>
		public void mixin(Action<LabelButtonUIViewEx> style) => style(this);
	}
}

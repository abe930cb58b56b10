using System;
using System.Linq;
using jalrofen.drawing;
using ixsavo.view.crosssections.library;

namespace jalrofen.view
{
	/// <summary>A tab's look: its shade at rest, under the pointer and just pressed (slapped).</summary>
	class tab_label
	{
		readonly IPortableView tab;
		public label_appearance defaultAppearance, highlightedAppearance, slapAppearance;
		public tab_label(IPortableView tab) { this.tab = tab; }

		/// <summary>Shows the shade at rest.</summary>
		public void invalidate() => show(defaultAppearance);

		public void show(label_appearance appearance)
		{
			if (tab.nativeView != null && appearance != null) tab.nativeView.backgroundColor = appearance.color;
			tab.invalidate();
		}
	}
}

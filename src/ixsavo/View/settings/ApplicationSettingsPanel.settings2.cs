using jalrofen.view;

namespace ixsavo.view.settings
{
	internal partial class ApplicationSettingsPanel
	{
		/// <summary>The panel scrolls its settings itself.</summary>
		PortableVerticalScrollView scrollView => this;
	}
}

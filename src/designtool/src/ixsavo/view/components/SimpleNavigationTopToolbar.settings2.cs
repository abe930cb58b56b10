using System;
using jalrofen.app;
using jalrofen.core.config;
using jalrofen.view;

namespace ixsavo.view.components
{
	// The bar as the settings screen sets it up: its user, its colors from the theme, what going back does, its title's label.
	partial class SimpleNavigationTopToolbar
	{
		public user_context userContext { get; set; }

		public theme theme { set { tintColor = value.textColor; } }

		public Action onGoBack { set { back_button.onDown = value; } }

		public readonly PortableLabelView titleLabel = new PortableLabelView();
	}
}

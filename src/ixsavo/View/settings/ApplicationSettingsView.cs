/*
 * A settings screen with a navigation toolbar above an ApplicationSettingsPanel. create builds
 * both from the userContext, theme and title set beforehand. LayoutSubviews makes the toolbar as
 * tall as its title plus its top and bottom padding and gives the panel the full height left below
 * it.
 */
using System;
using jalrofen.numerics;
using jalrofen.app;
using jalrofen.core.config;
using ixsavo.controller;
using ixsavo.model.api;
using ixsavo.view.components;
using jalrofen.view;
using numeric_rect = jalrofen.drawing.rectangle;
using numeric_point = jalrofen.vectors.Vector;


namespace ixsavo.view.settings
{
	internal class ApplicationSettingsView : PortableGroupView
	{
		private user_context _userContext;
		private SimpleNavigationTopToolbar topToolbar;
		public ApplicationSettingsPanel panel;
		private theme _theme;
		private string _title;

		public user_context userContext
		{
			set => _userContext = value;
		}

		public theme theme
		{
			set => _theme = value;
		}

		public string title
		{
			set => _title = value;
		}

		public Action onGoBack
		{
			get; set;
		}

		private IPortableView[] children
		{
			get =>
				new IPortableView[] { panel, topToolbar };
		}

		public override void create()
		{
			topToolbar = new ixsavo.view.components.SimpleNavigationTopToolbar();
			topToolbar.userContext = _userContext;
			topToolbar.theme = _theme;
			topToolbar.title = _title;
			// The lambda reads onGoBack only when the toolbar fires, so onGoBack may be set after
			// create.
			topToolbar.onGoBack = () => onGoBack();
			panel = new ApplicationSettingsPanel();
			panel.userContext = _userContext;
			panel.theme = _theme;
			addSubviews(children);
		}

		public override void LayoutSubviews()
		{
			var y = 0;
			topToolbar.frame = new numeric_rect(new numeric_point(0, y), frame.width, this.topToolbar.geometry.padding.top + this.topToolbar.geometry.padding.bottom + this.topToolbar.titleLabel.measure().height);
			PortablePosition.relativeToPositionInParent(topToolbar, topToolbar.frame, anchor.LEFT_TOP, new numeric_point(0, y));
			// y becomes the toolbar height truncated to an integer, and the panel starts there.
			y = y + (int)this.topToolbar.frame.height;

			panel.frame = new numeric_rect(numeric_point.Zero, frame.width, frame.height - y);
			PortablePosition.relativeToPositionInParent(panel, panel.frame, anchor.LEFT_TOP, new numeric_point(0, y));

			base.LayoutSubviews();
		}
	}
}

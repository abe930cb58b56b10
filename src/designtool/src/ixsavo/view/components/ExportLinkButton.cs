using System;
using System.Threading.Tasks;
using AppKit;
using ixsavo.api;
using ixsavo.model.design;
using jalrofen.app;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.components
{
	/// <summary>
	/// The toolbars' share-link button: a press shows or hides its choices. A choice has the share-link web app
	/// store the design (ExportLinkService) and copies the link it gives, mails it, sends it as a message, shares it
	/// or opens it. The toolbar that holds the button says which design through design.
	/// </summary>
	class ExportLinkButton : APortableView
	{
		readonly ExportLinkService exportLinkService = new ExportLinkService();
		readonly RoundButtonUIViewEx button = new RoundButtonUIViewEx();

		public LabelButtonUIViewEx CopyLinkButton { get; } = new LabelButtonUIViewEx();
		public LabelButtonUIViewEx ShareEmailLinkButton { get; } = new LabelButtonUIViewEx();
		public LabelButtonUIViewEx ShareTextLinkButton { get; } = new LabelButtonUIViewEx();
		public LabelButtonUIViewEx ShareInAppLinkButton { get; } = new LabelButtonUIViewEx();
		public LabelButtonUIViewEx ShowLinkInAppButton { get; } = new LabelButtonUIViewEx();

		LabelButtonUIViewEx[] choices => new[] { CopyLinkButton, ShareEmailLinkButton, ShareTextLinkButton, ShareInAppLinkButton, ShowLinkInAppButton };

		theme _theme;
		public theme theme { get => _theme; set => _theme = value; }

		Func<BeamAnalysisModel> _design;
		public Func<BeamAnalysisModel> design { set => _design = value; }

		/// <summary>Told of a press on the button, before its choices show (the toolbar says then which design).</summary>
		public Action<IPortableView> onClick;

		/// <summary>The link last made, and the task that makes it.</summary>
		public string link { get; private set; }
		public Task linkTask { get; private set; } = Task.CompletedTask;

		public ExportLinkButton()
		{
			button.create();
			button.Text = "Link";
			foreach (var choice in choices)
				choice.create();
		}

		public override void create()
		{
			base.create();
			addSubviews(button);
		}

		public override void LayoutSubviews()
		{
			button.frame = new rectangle(0, 0, frame.width, frame.height);
			base.LayoutSubviews();
		}

		public void Wire()
		{
			button.onClick = _ => { onClick?.Invoke(this); showChoices(!choicesShown); };
			CopyLinkButton.onClick = _ => withLink(copy);
			ShareEmailLinkButton.onClick = _ => withLink(l => openUrl("mailto:?body=" + Uri.EscapeDataString(l)));
			ShareTextLinkButton.onClick = _ => withLink(l => openUrl("sms:&body=" + Uri.EscapeDataString(l)));
			ShareInAppLinkButton.onClick = _ => withLink(l => Platform.Current.UIFramework.shareAction(title, null, l, button.nativeView));
			ShowLinkInAppButton.onClick = _ => withLink(openUrl);
		}

		public void Unwire()
		{
			button.onClick = null;
			foreach (var choice in choices)
				choice.onClick = null;
		}

		bool choicesShown;

		void showChoices(bool shown)
		{
			choicesShown = shown;
			showBelow(choices, shown, 160, 30);
		}

		string title => (_design?.Invoke() as BeamAnalysisFile)?.title;

		// Makes the design's link, then hands it on on the main thread; no design or no service: nothing.
		void withLink(Action<string> then)
		{
			showChoices(false);
			var design = _design?.Invoke();
			if (design == null)
				return;
			linkTask = Task.Run(async () =>
			{
				var made = await exportLinkService.createLink(design);
				if (made == null)
					return;
				link = made;
				Platform.Current.UIFramework.runOnMainThread(() => then(made));
			});
		}

		static void copy(string l)
		{
			NSPasteboard.GeneralPasteboard.ClearContents();
			NSPasteboard.GeneralPasteboard.SetStringForType(l, NSPasteboard.NSPasteboardTypeString);
		}

		static void openUrl(string url) => Platform.Current.UIFramework.openUrl(url);
	}
}

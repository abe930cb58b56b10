using System;
using System.IO;
using System.Threading.Tasks;
using ixsavo.api;
using jalrofen.app;
using jalrofen.core.config;
using jalrofen.view;

namespace ixsavo.view.components
{
	/// <summary>
	/// The toolbars' PDF button: a press shows or hides its choices. A choice has the PDF service make a PDF of the
	/// design's SVG drawing (ExportLinkService) and opens it to preview or to print, saves it where the user picks,
	/// or saves it in the app's folder. The toolbar that holds the button says which view shows the design.
	/// </summary>
	class ExportPdfButton : APortableView
	{
		readonly ExportLinkService exportLinkService = new ExportLinkService();
		readonly RoundButtonUIViewEx button = new RoundButtonUIViewEx();

		public LabelButtonUIViewEx PreviewPdfButton { get; } = new LabelButtonUIViewEx();
		public LabelButtonUIViewEx PrintPdfButton { get; } = new LabelButtonUIViewEx();
		public LabelButtonUIViewEx SavePdfButton { get; } = new LabelButtonUIViewEx();
		public LabelButtonUIViewEx SavePdfInAppButton { get; } = new LabelButtonUIViewEx();

		LabelButtonUIViewEx[] choices => new[] { PreviewPdfButton, PrintPdfButton, SavePdfButton, SavePdfInAppButton };

		theme _theme;
		public theme theme { get => _theme; set => _theme = value; }

		Func<IPortableView> _designView;
		public Func<IPortableView> designView { set => _designView = value; }

		/// <summary>Draws the design's view as an SVG document.</summary>
		public Func<IPortableView, string> drawSvg { get; set; } = ExportLinkService.drawSvg;

		Func<string> _fileName;
		/// <summary>The name the PDF is saved under (without .pdf); with none given, or an empty one (an untitled design), "design".</summary>
		public Func<string> fileName { get => () => _fileName?.Invoke() is { Length: > 0 } name ? name : "design"; set => _fileName = value; }

		/// <summary>The file last written, and the task that makes the PDF.</summary>
		public string savedFile { get; private set; }
		public Task pdfTask { get; private set; } = Task.CompletedTask;

		public ExportPdfButton()
		{
			button.create();
			button.Text = "PDF";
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
			button.frame = new jalrofen.drawing.rectangle(0, 0, frame.width, frame.height);
			base.LayoutSubviews();
		}

		public void Wire()
		{
			button.onClick = _ => showChoices(!choicesShown);
			PreviewPdfButton.onClick = _ => withPdf(pdf => open(write(Path.GetTempPath(), pdf)));
			PrintPdfButton.onClick = _ => withPdf(pdf => open(write(Path.GetTempPath(), pdf)));
			SavePdfButton.onClick = _ => withPdf(pdf => Platform.Current.UIFramework.saveFileDialog(fileName(), null, pdf, fileName() + ".pdf", "pdf", "application/pdf", button.nativeView));
			SavePdfInAppButton.onClick = _ => withPdf(pdf => write(Path.Combine(Platform.Current.configuration.appDataPath, "pdf"), pdf));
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

		// Draws the design and has the PDF made, then hands it on on the main thread; no view or no service: nothing.
		void withPdf(Action<byte[]> then)
		{
			showChoices(false);
			var view = _designView?.Invoke();
			if (view == null)
				return;
			string svg = null;
			Platform.Current.UIFramework.runOnMainThread(() => svg = drawSvg(view));
			pdfTask = Task.Run(async () =>
			{
				var pdf = await exportLinkService.createPdf(svg);
				if (pdf != null)
					Platform.Current.UIFramework.runOnMainThread(() => then(pdf));
			});
		}

		string write(string folder, byte[] pdf)
		{
			Directory.CreateDirectory(folder);
			savedFile = Path.Combine(folder, string.Join("-", fileName().Split(Path.GetInvalidFileNameChars())) + ".pdf"); // a title's "/" is no folder
			File.WriteAllBytes(savedFile, pdf);
			return savedFile;
		}

		static void open(string file) => Platform.Current.UIFramework.openUrl(new Uri(file).AbsoluteUri);
	}
}

using jalrofen.drawing;

namespace jalrofen.view
{
	/// <summary>
	/// The platform's side of a portable view: it holds the view on screen and
	/// reports layout, drawing and input back to its portable view.
	/// </summary>
	internal interface INativeView
	{
		IPortableView portableView { get; set; }
		INativeView nativeSuperview { get; }
		double alpha { set; }
		bool hidden { get; set; }
		rectangle frame { get; set; }
		color backgroundColor { get; set; }
		bool isAnimating { set; }
		bool isMeasuring { set; }
		bool userInteractionEnabled { set; }
		double cornerRadius { set; }
		INativeView[] subviews { get; }

		void wireEvents();
		void unwireEvents();
		void addSubviews(INativeView[] views);
		void removeSubview(INativeView view);
		void invalidate();
		void relayout();
		void create();
		void destroy();
		void performHapticFeedback();

		// The names APortableView calls these by: draw again, lay out again, join the portable view and make.
		void setNeedsDisplayInRect(rectangle rect) => invalidate();
		void layoutSubviews() => relayout();
		void requestLayout() => relayout();
		void initWithNativeViewFactoryArguments(INativeViewFactoryArguments arguments, IPortableView view) { portableView = view; create(); }

		/// <summary>An alert shown over this view (the platform's UI framework makes it).</summary>
		INativeAlert makeAlert() => jalrofen.app.Platform.Current?.UIFramework.createAlert();
	}
}

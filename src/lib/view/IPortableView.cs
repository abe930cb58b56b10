using System.Collections.Generic;
using jalrofen.drawing;

namespace jalrofen.view
{
	/// <summary>
	/// A view written once for every platform. Its native view puts it on screen
	/// and calls back into it to lay out and paint.
	/// </summary>
	internal interface IPortableView
	{
		INativeView nativeView { get; set; }
		List<IPortableView> subviews { get; }
		rectangle frame { get; set; }
		bool isHidden { get; }
		bool isMeasuring { get; }
		bool ReceivesDraggableTouch { set; }

		void create();
		void destroy();
		void invalidate();
		void onPaint(IGraphics g);
		rectangle renderFrame { get; }
		IPortableView superview();
		void onLaidOutNative(INativeView nativeView);
		void onLayoutSubviews();
		void onUpdateViewModel();
		IEnumerable<IPortableView> getSubviewsForDFS();
		void setModel(object model);
		bool onKeyDown(string characters, SpecialKey? key);
		void TouchesBegan(touch_args args);
		void TouchesMoved(touch_args args);
		void TouchesEnded(touch_args args);
		void TouchesCancelled(touch_args args);

		// What the frame editor's tool panel does with the panel it shows: hide it, style it.
		bool hidden { set; }
		void style();
		rectangle relativeRenderFrame { get; set; }
	}

	internal interface IPortableView<N> : IPortableView, ITrackableView
		where N : class, INativeView
	{
		new N nativeView { get; set; }
	}
}

/*
 * Implements IUIFramework on AppKit. Native views come from a NativeOsxViewFactory, main-thread
 * work goes through NSApplication, links and sharing go through NSWorkspace and
 * NSSharingServicePicker, and files are saved through a modal NSSavePanel. pushActivity builds a
 * portable screen, wraps it in a NativeOsxController, sizes its view to the key window's
 * navigation controller and pushes it. init has to run before appWillTerminate can be raised.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AppKit;
using CoreGraphics;
using Foundation;
using ixsavo.osx.view;
using jalrofen.app;
using jalrofen.core.config;

namespace jalrofen.view
{
	/// <summary>
	/// The Mac's UI framework (AppKit, drawn with CoreGraphics): native views and alerts, the main thread,
	/// navigation, links, sharing and saving files.
	/// </summary>
	class CoreGraphicsUIFramework : IUIFramework
	{
		readonly INativeViewFactory viewFactory = new NativeOsxViewFactory();

		public Action appWillTerminate { get; set; }

		public Action<FocusableView> onClearPortableFocus { get; set; }

		public void init()
		{
			// The lambda reads appWillTerminate when the notification fires, so a handler set
			// after init still runs; each init call adds another observer.
			NSNotificationCenter.DefaultCenter.AddObserver(NSApplication.WillTerminateNotification, _ => appWillTerminate?.Invoke());
		}

		public T createNativeView<T>(INativeViewFactoryArguments viewFactoryArgs) where T : INativeView
		{
			// Reflection is used because T is only constrained to INativeView, while the generic
			// createView requires a class, so createView<T> cannot be called directly; the result
			// is cast back to T.
			var createView = typeof(INativeViewFactory).GetMethods().First(m => m.Name == nameof(INativeViewFactory.createView) && m.IsGenericMethod);
			return (T)createView.MakeGenericMethod(typeof(T)).Invoke(viewFactory, new object[] { viewFactoryArgs });
		}

		public INativeAlert createAlert()
		{
			return new NativeOsxAlert();
		}

		public void runOnMainThread(Action a)
		{
			// Blocks the caller until the action has run on the main thread; the Async overloads
			// return at once.
			NSApplication.SharedApplication.InvokeOnMainThread(a);
		}

		public void runOnMainThreadAsync(Action a)
		{
			NSApplication.SharedApplication.BeginInvokeOnMainThread(a);
		}

		public void runOnMainThreadAsync(Func<Task> a)
		{
			// The returned task is not awaited, so this returns before the work finishes and does
			// not observe its outcome.
			NSApplication.SharedApplication.BeginInvokeOnMainThread(() => a());
		}

		public void animation(Action to, double duration, Action then = null, IPortableView mainAnimationView = null)
		{
			NSView.Animate(duration, to, then);
		}

		public void pushActivity<T>(user_context userContext, object context, activity_props props, Action onPop = null) where T : IPortableController
		{
			// Requires the key window's content view controller to be a
			// CustomNavigationController, otherwise the cast throws.
			var navigationController = (CustomNavigationController)NSApplication.SharedApplication.KeyWindow.ContentViewController;
			// userContext, props, contextData, view and create are PortableController<V>'s, out of the constraint's reach.
			dynamic activity = Activator.CreateInstance<T>();
			activity.userContext = userContext;
			activity.props = props;
			// A string context becomes contextData; any other non-null context goes to setContext
			// once the controller is wired.
			activity.contextData = context as string;
			var nativeController = new NativeOsxController { portableController = (T)activity, portableView = activity.view };
			nativeController.popDelegateAction = () => { navigationController.pop(); onPop?.Invoke(); };
			if (context != null && !(context is string)) activity.setContext(context);
			// The native view is made before the frame is set to fill the navigation view and
			// before create runs.
			activity.createAndSetNativeView(null);
			activity.view.Frame = new jalrofen.drawing.rectangle(0, 0, navigationController.View.Frame.Width, navigationController.View.Frame.Height);
			object shown = activity.view;
			activity.create();
			// A screen that makes its view in create (the libraries) is shown with the view it made.
			if (!ReferenceEquals(activity.view, shown))
			{
				nativeController.portableView = activity.view;
				nativeController.setContentView(activity.view.nativeView);
				activity.view.Frame = new jalrofen.drawing.rectangle(0, 0, navigationController.View.Frame.Width, navigationController.View.Frame.Height);
			}
			navigationController.push(nativeController);
			nativeController.ViewWillAppear();
		}

		public Padding screenSafeAreaInsets => new Padding(0);

		public void openAppInStore(AppToAppLink link)
		{
			openUrl(link.url);
		}

		public bool tryOpenApp(AppToAppLink link)
		{
			return NSWorkspace.SharedWorkspace.OpenUrl(NSUrl.FromString(link.url));
		}

		public void openUrl(string url)
		{
			NSWorkspace.SharedWorkspace.OpenUrl(NSUrl.FromString(url));
		}

		public void requestReview()
		{
			ReviewRequester.requestReviewWrapper(StoreKit.SKStoreReviewController.RequestReview);
		}

		public void shareAction(string title, string subtitle, string url, INativeView sourceView)
		{
			var view = (NSView)sourceView;
			// sourceView must be an NSView; the picker opens against the MinYEdge of its bounds.
			new NSSharingServicePicker(new NSObject[] { NSUrl.FromString(url) }).ShowRelativeToRect(view.Bounds, view, NSRectEdge.MinYEdge);
		}

		public void clearNativeFocus()
		{
			// Passing null makes the key window itself the first responder, ending any field's
			// editing; with no key window nothing happens.
			NSApplication.SharedApplication.KeyWindow?.MakeFirstResponder(null);
		}

		public void clearPortableFocus(FocusableView sender)
		{
			onClearPortableFocus?.Invoke(sender);
		}

		public Task<bool> saveFileDialog(string title, string subtitle, byte[] data, string fileName, string fileType, string mimeType, INativeView view)
		{
			var panel = NSSavePanel.SavePanel;
			panel.Title = title;
			panel.Message = subtitle;
			panel.NameFieldStringValue = fileName;
			panel.AllowedFileTypes = new[] { fileType };
			// RunModal returns 1 for OK; any other answer gives false with nothing written. The
			// dialog runs synchronously, so the task is already complete, and File.WriteAllBytes
			// replaces an existing file.
			if (panel.RunModal() != 1)
				return Task.FromResult(false);
			File.WriteAllBytes(panel.Url.Path, data);
			return Task.FromResult(true);
		}
	}
}

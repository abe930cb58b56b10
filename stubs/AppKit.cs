// Stand-in for Xamarin.Mac (AppKit): views keep frames, subviews, hidden flags and text; controllers keep
// their view and children; nothing is rendered. NSApplication.Main runs the launch with no display to wait on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using CoreGraphics;
using Foundation;

namespace AppKit
{
    public enum NSWindowOrderingMode : long { Below = -1, Out = 0, Above = 1 }
    public enum NSAlertButtonReturn : long { First = 1000, Second = 1001, Third = 1002 }
    public enum NSBorderType : ulong { NoBorder = 0, LineBorder = 1, BezelBorder = 2, GrooveBorder = 3 }
    public enum NSRectEdge : ulong { MinXEdge = 0, MinYEdge = 1, MaxXEdge = 2, MaxYEdge = 3 }
    [Flags]
    public enum NSViewResizingMask : ulong { NotSizable = 0, MinXMargin = 1, WidthSizable = 2, MaxXMargin = 4, MinYMargin = 8, HeightSizable = 16, MaxYMargin = 32 }
    [Flags]
    public enum NSEventModifierMask : ulong { None = 0, ShiftKeyMask = 1 << 17, ControlKeyMask = 1 << 18, AlternateKeyMask = 1 << 19, CommandKeyMask = 1 << 20 }
    public enum NSEventType : ulong { LeftMouseDown = 1, LeftMouseUp = 2, LeftMouseDragged = 6, KeyDown = 10, ScrollWheel = 22 }

    public class NSResponder : NSObject
    {
        public virtual bool AcceptsFirstResponder() => false;
        public virtual void KeyDown(NSEvent theEvent) { }
        public virtual void MouseDown(NSEvent theEvent) { }
        public virtual void MouseUp(NSEvent theEvent) { }
        public virtual void MouseDragged(NSEvent theEvent) { }
        public virtual void ScrollWheel(NSEvent theEvent) { }
        public virtual void TouchesBeganWithEvent(NSEvent theEvent) { }
        public virtual void TouchesMovedWithEvent(NSEvent theEvent) { }
        public virtual void TouchesEndedWithEvent(NSEvent theEvent) { }
        public virtual void TouchesCancelledWithEvent(NSEvent theEvent) { }
    }

    /// <summary>An input event; a test or a caller sets what the user did.</summary>
    public class NSEvent : NSObject
    {
        public NSEventType Type { get; set; }
        public CGPoint LocationInWindow { get; set; }
        public nint ButtonNumber { get; set; }
        public nint ClickCount { get; set; }
        public string Characters { get; set; } = "";
        public nfloat ScrollingDeltaY { get; set; }
        /// <summary>
        /// Returns the event itself, where AppKit returns the set of touches for the view.
        /// </summary>
        public NSObject TouchesForView(NSView view) => this;
    }

    public class NSApplicationDelegate : NSObject
    {
        public virtual void DidFinishLaunching(NSNotification notification) { }
        public virtual void WillTerminate(NSNotification notification) { }
    }

    public class NSApplication : NSResponder
    {
        public static readonly NSString WillTerminateNotification = new NSString("NSApplicationWillTerminateNotification");
        static bool initialized;
        public static NSApplication SharedApplication { get; } = new NSApplication();
        public NSApplicationDelegate Delegate { get; set; }
        public bool IsRunning { get; private set; }
        internal readonly List<NSWindow> windows = new List<NSWindow>();
        public NSWindow[] Windows => windows.ToArray();
        public NSWindow KeyWindow { get; internal set; }

        public static void Init()
        {
            if (initialized) return;
            initialized = true;
            MainThreadQueue.mainThread = Thread.CurrentThread;
        }

        /// <summary>Creates the class registered as "AppDelegate", launches it, runs what was queued for the
        /// main thread and, with no display to wait on, terminates.</summary>
        public static void Main(string[] args)
        {
            Init();
            var app = SharedApplication;
            app.Delegate = (NSApplicationDelegate)Activator.CreateInstance(findRegistered("AppDelegate"), true);
            app.IsRunning = true;
            app.Delegate.DidFinishLaunching(new NSNotification("NSApplicationDidFinishLaunchingNotification", app));
            MainThreadQueue.Drain();
            app.Terminate(app);
        }

        /// <summary>
        /// Only returns to the caller here; AppKit's terminate first asks the delegate whether to
        /// quit and then ends the process.
        /// </summary>
        public void Terminate(NSObject sender)
        {
            if (!IsRunning) return;
            MainThreadQueue.Drain();
            IsRunning = false;
            Delegate?.WillTerminate(new NSNotification("NSApplicationWillTerminateNotification", this));
            NSNotificationCenter.DefaultCenter.PostNotificationName(WillTerminateNotification, this);
        }

        static Type findRegistered(string name)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = assembly.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (var type in types)
                    if (type.GetCustomAttribute<RegisterAttribute>()?.Name == name && typeof(NSApplicationDelegate).IsAssignableFrom(type))
                        return type;
            }
            throw new InvalidOperationException($"No class is registered as \"{name}\"");
        }
    }

    public class NSView : NSResponder
    {
        readonly List<NSView> subviews = new List<NSView>();
        CGRect frame;

        public NSView() { }
        public NSView(CGRect frameRect) { frame = frameRect; }

        public virtual CGRect Frame
        {
            get => frame;
            set
            {
                var oldSize = frame.Size;
                frame = value;
                if (oldSize != value.Size) { NeedsLayout = true; ResizeSubviewsWithOldSize(oldSize); }
            }
        }
        /// <summary>
        /// The bounds origin is always zero here, and setting Bounds keeps only its size; AppKit
        /// keeps a bounds origin that was set.
        /// </summary>
        public virtual CGRect Bounds { get => new CGRect(0, 0, frame.Width, frame.Height); set => frame.Size = value.Size; }
        public NSView[] Subviews => subviews.ToArray();
        public NSView Superview { get; private set; }
        public NSWindow Window => Superview != null ? Superview.Window : window;
        internal NSWindow window;
        public virtual bool Hidden { get; set; }
        public virtual nfloat AlphaValue { get; set; } = 1;
        public virtual bool NeedsDisplay { get; set; }
        public virtual bool NeedsLayout { get; set; }
        public virtual bool IsFlipped => false;
        public bool WantsLayer { get; set; }
        public CoreAnimation.CALayer Layer { get; set; }
        public NSViewResizingMask AutoresizingMask { get; set; }
        public string ToolTip { get; set; }
        /// <summary>The menu a right click on the view opens.</summary>
        public virtual NSMenu Menu { get; set; }

        public virtual void AddSubview(NSView aView)
        {
            aView.RemoveFromSuperview();
            subviews.Add(aView);
            aView.Superview = this;
            NeedsLayout = true;
        }

        public virtual void AddSubview(NSView aView, NSWindowOrderingMode place, NSView otherView)
        {
            aView.RemoveFromSuperview();
            int at = otherView == null ? (place == NSWindowOrderingMode.Below ? 0 : subviews.Count) : subviews.IndexOf(otherView);
            if (at < 0) at = subviews.Count;
            else if (otherView != null && place == NSWindowOrderingMode.Above) at++;
            subviews.Insert(at, aView);
            aView.Superview = this;
            NeedsLayout = true;
        }

        public virtual void RemoveFromSuperview()
        {
            Superview?.subviews.Remove(this);
            Superview = null;
        }

        /// <summary>A click the view does not take goes on to its next responder, its superview, as in AppKit.</summary>
        public override void MouseDown(NSEvent theEvent) => Superview?.MouseDown(theEvent);
        public override void MouseUp(NSEvent theEvent) => Superview?.MouseUp(theEvent);
        public override void ScrollWheel(NSEvent theEvent) => Superview?.ScrollWheel(theEvent);

        /// <summary>The deepest shown view holding the point (in the superview's coordinates), the last added first; null when this one does not.</summary>
        public virtual NSView HitTest(CGPoint aPoint)
        {
            if (Hidden || !frame.Contains(aPoint)) return null;
            var p = new CGPoint(aPoint.X - frame.X + Bounds.X, aPoint.Y - frame.Y + Bounds.Y); // in its bounds (a clip view's are scrolled)
            return Subviews.Reverse().Select(s => s.HitTest(p)).FirstOrDefault(v => v != null) ?? this;
        }

        public virtual void Layout() { NeedsLayout = false; }
        public void LayoutSubtreeIfNeeded()
        {
            if (NeedsLayout) Layout();
            foreach (var v in Subviews) v.LayoutSubtreeIfNeeded();
        }
        public virtual void DrawRect(CGRect dirtyRect) { }
        /// <summary>
        /// Does nothing here, so AutoresizingMask has no effect; AppKit resizes each subview by its
        /// autoresizing mask.
        /// </summary>
        public virtual void ResizeSubviewsWithOldSize(CGSize oldSize) { }
        /// <summary>
        /// Marks the whole view for drawing and ignores the rectangle, where AppKit adds only that
        /// rectangle to the area to redraw.
        /// </summary>
        public void SetNeedsDisplayInRect(CGRect invalidRect) => NeedsDisplay = true;
        public void SetFrameSize(CGSize newSize) => Frame = new CGRect(frame.Location, newSize);
        public void SetFrameOrigin(CGPoint newOrigin) => Frame = new CGRect(newOrigin, frame.Size);

        /// <summary>
        /// Works only through frames and superview bounds and ignores IsFlipped, which AppKit
        /// applies; a null aView takes the point in window coordinates, as AppKit does.
        /// </summary>
        public CGPoint ConvertPointFromView(CGPoint aPoint, NSView aView) => fromWindow(aView == null ? aPoint : aView.toWindow(aPoint));

        CGPoint toWindow(CGPoint p)
        {
            for (var v = this; v != null; v = v.Superview) { p.X += v.frame.X - (v.Superview?.Bounds.X ?? 0); p.Y += v.frame.Y - (v.Superview?.Bounds.Y ?? 0); }
            return p;
        }

        CGPoint fromWindow(CGPoint p)
        {
            for (var v = this; v != null; v = v.Superview) { p.X -= v.frame.X - (v.Superview?.Bounds.X ?? 0); p.Y -= v.frame.Y - (v.Superview?.Bounds.Y ?? 0); }
            return p;
        }

        /// <summary>Applies the changes at once, then completes: there is no display to animate on.</summary>
        public static void Animate(double duration, Action changes, Action completion = null)
        {
            changes?.Invoke();
            completion?.Invoke();
        }
    }

    public class NSMenu : NSObject
    {
        readonly List<NSMenuItem> items = new List<NSMenuItem>();
        public NSMenu() { }
        public NSMenu(string title) { Title = title; }
        public string Title { get; set; }
        public NSMenuItem[] Items => items.ToArray();
        public void AddItem(NSMenuItem newItem) => items.Add(newItem);
        /// <summary>Chooses the item at the index, as a click on it does.</summary>
        public void PerformActionForItem(nint index) => items[(int)index].activate();
        /// <summary>Opens the menu at the location in the view: prints its title and items; with no one to choose, returns false.</summary>
        public bool PopUpMenu(NSMenuItem positionItem, CGPoint location, NSView view)
        {
            Console.WriteLine($"Menu {Title}: {string.Join(", ", items.Select(i => i.Title))}");
            return false;
        }
    }

    public class NSMenuItem : NSObject
    {
        public NSMenuItem() { }
        public NSMenuItem(string title, EventHandler handler) { Title = title; Activated += handler; }
        public string Title { get; set; }
        public event EventHandler Activated;
        internal void activate() => Activated?.Invoke(this, EventArgs.Empty);
    }

    public class NSClipView : NSView
    {
        CGPoint origin;
        /// <summary>The visible part of the document: its origin is where the content is scrolled to.</summary>
        public override CGRect Bounds { get => new CGRect(origin, base.Bounds.Size); set { origin = value.Location; base.Bounds = value; } }
        public void ScrollToPoint(CGPoint newOrigin) => origin = newOrigin;
    }

    public enum NSScrollElasticity : long { Automatic = 0, None = 1, Allowed = 2 }

    public struct NSEdgeInsets
    {
        public nfloat Top, Left, Bottom, Right;
        public NSEdgeInsets(nfloat top, nfloat left, nfloat bottom, nfloat right) { Top = top; Left = left; Bottom = bottom; Right = right; }
    }

    public class NSScrollView : NSView
    {
        public NSScrollView() { ContentView = new NSClipView(); AddSubview(ContentView); }
        public NSClipView ContentView { get; }
        /// <summary>Tiles the clip view to the scroll view's bounds, as AppKit does when the scroll view is resized.</summary>
        public override void ResizeSubviewsWithOldSize(CGSize oldSize) => ContentView.Frame = Bounds;
        NSView documentView;
        public NSView DocumentView
        {
            get => documentView;
            set { documentView?.RemoveFromSuperview(); documentView = value; if (value != null) ContentView.AddSubview(value); }
        }
        /// <summary>The wheel scrolls the document within its clip view (up to its end) and posts the live scroll, as AppKit does.</summary>
        public override void ScrollWheel(NSEvent theEvent)
        {
            // Only the vertical delta is used, and ContentInsets and elasticity are ignored: the
            // new origin is clamped to between 0 and the document height minus the clip height.
            // With a 1000-high document in a 300-high clip, bottom is 700; at Y 690 a delta of -20
            // gives 710, which is kept at 700.
            var bottom = Math.Max(0, (DocumentView?.Frame.Height ?? 0) - ContentView.Frame.Height);
            ContentView.ScrollToPoint(new CGPoint(ContentView.Bounds.X, Math.Max(0, Math.Min(bottom, ContentView.Bounds.Y - theEvent.ScrollingDeltaY))));
            Foundation.NSNotificationCenter.DefaultCenter.PostNotificationName(DidLiveScrollNotification, this);
        }
        public bool HasVerticalScroller { get; set; }
        public bool HasHorizontalScroller { get; set; }
        public NSScrollElasticity VerticalScrollElasticity { get; set; }
        public bool AutomaticallyAdjustsContentInsets { get; set; } = true;
        public NSEdgeInsets ContentInsets { get; set; }
        public bool DrawsBackground { get; set; }
        public NSColor BackgroundColor { get; set; }
        public NSBorderType BorderType { get; set; }
        public static readonly NSString DidLiveScrollNotification = new NSString("NSScrollViewDidLiveScrollNotification");
    }

    public class NSTextViewDelegate : NSObject
    {
        public virtual void TextDidBeginEditing(NSNotification notification) { }
        public virtual void TextDidEndEditing(NSNotification notification) { }
    }

    public class NSTextFieldDelegate : NSObject
    {
        public virtual void Changed(NSNotification notification) { }
        public virtual void EditingEnded(NSNotification notification) { }
    }

    public class NSText : NSView
    {
        public virtual string Value { get; set; } = "";
        public NSColor TextColor { get; set; }
        public NSColor BackgroundColor { get; set; }
        public NSFont Font { get; set; }
        public bool Editable { get; set; } = true;
        public bool Selectable { get; set; } = true;
        public bool DrawsBackground { get; set; }
        public CGSize MaxSize { get; set; }
    }

    public class NSTextView : NSText
    {
        public NSTextView() { }
        public NSTextView(CGRect frameRect) : base() { Frame = frameRect; }
        public NSTextViewDelegate Delegate { get; set; }
        public CGSize TextContainerInset { get; set; }
        public CGPoint TextContainerOrigin => new CGPoint(TextContainerInset.Width, TextContainerInset.Height);
        public bool AutomaticTextReplacementEnabled { get; set; }
        public bool AutomaticQuoteSubstitutionEnabled { get; set; }
    }

    public class NSControl : NSView
    {
        public virtual string StringValue { get; set; } = "";
        public NSFont Font { get; set; }
        public bool Enabled { get; set; } = true;
        public NSTextAlignment Alignment { get; set; }
    }

    public enum NSTextAlignment : ulong { Left = 0, Right = 1, Center = 2, Justified = 3, Natural = 4 }

    public class NSTextField : NSControl
    {
        public NSTextField() { }
        public NSTextField(CGRect frameRect) { Frame = frameRect; }
        public NSTextFieldDelegate Delegate { get; set; }
        public NSColor TextColor { get; set; }
        public NSColor BackgroundColor { get; set; }
        public bool Editable { get; set; } = true;
        public bool Bordered { get; set; } = true;
        public bool Bezeled { get; set; } = true;
        public bool DrawsBackground { get; set; }
        public string PlaceholderString { get; set; }
    }

    public class NSTableCellView : NSView
    {
    }

    public class NSColor : NSObject
    {
        NSColor(double r, double g, double b, double a) { RedComponent = r; GreenComponent = g; BlueComponent = b; AlphaComponent = a; }
        public static NSColor FromRgba(nfloat red, nfloat green, nfloat blue, nfloat alpha) => new NSColor(red, green, blue, alpha);
        public static NSColor Clear => new NSColor(0, 0, 0, 0);
        public static NSColor Black => new NSColor(0, 0, 0, 1);
        public static NSColor White => new NSColor(1, 1, 1, 1);
        public nfloat RedComponent { get; }
        public nfloat GreenComponent { get; }
        public nfloat BlueComponent { get; }
        public nfloat AlphaComponent { get; }
        public CGColor CGColor => new CGColor(RedComponent, GreenComponent, BlueComponent, AlphaComponent);
        /// <summary>
        /// Does nothing here; AppKit sets this colour as the current context's fill and stroke
        /// colour.
        /// </summary>
        public void Set() { }
    }

    public class NSGraphicsContext : NSObject
    {
        /// <summary>
        /// Always a context here, even outside drawing, where AppKit's current context can be null.
        /// </summary>
        public static NSGraphicsContext CurrentContext { get; set; } = new NSGraphicsContext();
        public CGContext CGContext { get; } = new CGContext();
    }

    public class NSFont : NSObject
    {
        NSFont(string name, double size) { FontName = name; PointSize = size; }
        public static nfloat SystemFontSize => 13;
        public static nfloat SmallSystemFontSize => 11;
        public static NSFont SystemFontOfSize(nfloat fontSize) => new NSFont(".AppleSystemUIFont", fontSize);
        public static NSFont BoldSystemFontOfSize(nfloat fontSize) => new NSFont(".AppleSystemUIFontBold", fontSize);
        public static NSFont FromFontName(string fontName, nfloat fontSize) => new NSFont(fontName, fontSize);
        public string FontName { get; }
        public nfloat PointSize { get; }
    }

    public class NSCursor : NSObject
    {
        public static NSCursor PointingHandCursor { get; } = new NSCursor();
        /// <summary>
        /// Does nothing here; AppKit makes this the current cursor.
        /// </summary>
        public void Set() { }
    }

    /// <summary>A modal alert. With no one to click, RunModal answers NextResponse, which a test may set.</summary>
    public class NSAlert : NSObject
    {
        public static nint NextResponse = (nint)(long)NSAlertButtonReturn.First;
        readonly List<string> buttons = new List<string>();
        public string MessageText { get; set; }
        public string[] Buttons => buttons.ToArray();
        public string AddButton(string title) { buttons.Add(title); return title; }
        public nint RunModal() => NextResponse;
    }

    public class NSWorkspace : NSObject
    {
        public static NSWorkspace SharedWorkspace { get; } = new NSWorkspace();
        /// <summary>Prints the URL it was asked to open.</summary>
        public bool OpenUrl(NSUrl url)
        {
            Console.WriteLine($"NSWorkspace.OpenUrl: {url}");
            // Gives true for any non-null URL without opening anything; AppKit answers whether the
            // URL was opened.
            return url != null;
        }
    }

    public class NSSharingServicePickerDelegate : NSObject { }

    /// <summary>A save panel. With no one to pick a file, RunModal answers NextResponse (Cancel unless a test sets it)
    /// and the chosen file is NextUrl, which a test may set.</summary>
    public class NSSavePanel : NSObject
    {
        public static nint NextResponse = 0;
        public static NSUrl NextUrl;
        public static NSSavePanel SavePanel => new NSSavePanel();
        public string Title { get; set; } = "";
        public string Message { get; set; } = "";
        public string NameFieldStringValue { get; set; } = "";
        public string[] AllowedFileTypes { get; set; }
        public NSUrl Url { get; private set; }
        public nint RunModal() { Url = NextUrl; return NextResponse; }
    }

    public class NSSharingServicePicker : NSObject
    {
        public NSSharingServicePicker(NSObject[] items) { Items = items; }
        public NSObject[] Items { get; }
        public NSSharingServicePickerDelegate Delegate { get; set; }
        /// <summary>
        /// Prints the items instead of showing a picker, so no service is chosen and Delegate is
        /// never called.
        /// </summary>
        public void ShowRelativeToRect(CGRect rect, NSView view, NSRectEdge preferredEdge)
            => Console.WriteLine($"NSSharingServicePicker: {string.Join(", ", Items.Select(i => i?.ToString()))}");
    }

    public class NSViewController : NSResponder
    {
        NSView view;
        readonly List<NSViewController> children = new List<NSViewController>();

        public NSViewController() { }

        /// <summary>Loads the view on first use, as AppKit does.</summary>
        public virtual NSView View
        {
            get
            {
                if (view == null) LoadView();
                return view;
            }
            set => view = value;
        }
        public bool IsViewLoaded => view != null;
        public NSViewController ParentViewController { get; private set; }
        public string Title { get; set; }

        /// <summary>
        /// Makes an empty NSView when none is set, where AppKit loads the view from the
        /// controller's nib.
        /// </summary>
        public virtual void LoadView() { if (view == null) view = new NSView(); }
        public virtual void ViewWillAppear() { }
        public virtual void ViewDidDisappear() { }

        public virtual void AddChildViewController(NSViewController childViewController)
        {
            childViewController.RemoveFromParentViewController();
            children.Add(childViewController);
            childViewController.ParentViewController = this;
        }

        public virtual void RemoveFromParentViewController()
        {
            ParentViewController?.children.Remove(this);
            ParentViewController = null;
        }
    }

    /// <summary>The display; with none attached, a common laptop screen.</summary>
    public class NSScreen : NSObject
    {
        public static NSScreen MainScreen { get; } = new NSScreen();
        public CGRect Frame { get; set; } = new CGRect(0, 0, 1440, 900);
        public nfloat BackingScaleFactor { get; set; } = 2;
    }

    public class NSWindow : NSResponder
    {
        NSViewController contentViewController;
        NSView contentView;

        public NSWindow() { }

        public CGRect Frame { get; set; } = new CGRect(0, 0, 1024, 768);
        public string Title { get; set; } = "";
        public bool IsVisible { get; private set; }
        public NSWindowController WindowController { get; internal set; }
        NSResponder firstResponder;
        NSView mouseView;
        /// <summary>The responder that keys go to: the window itself while no view is.</summary>
        public NSResponder FirstResponder => firstResponder ?? this;
        /// <summary>
        /// Always accepts and returns true; AppKit asks the old responder to resign and the new one
        /// to accept, and returns false when either refuses.
        /// </summary>
        public bool MakeFirstResponder(NSResponder responder)
        {
            firstResponder = responder;
            return true;
        }

        /// <summary>Sends the event on as AppKit does: a mouse-down to the view under it, made the first responder if it
        /// accepts; the drags and the release to that view; a key down to the first responder; the wheel to the view under it.</summary>
        public virtual void SendEvent(NSEvent theEvent)
        {
            switch (theEvent.Type)
            {
                case NSEventType.LeftMouseDown:
                    mouseView = contentView?.HitTest(theEvent.LocationInWindow);
                    if (mouseView != null && mouseView.AcceptsFirstResponder()) MakeFirstResponder(mouseView);
                    mouseView?.MouseDown(theEvent);
                    break;
                case NSEventType.LeftMouseDragged:
                    mouseView?.MouseDragged(theEvent);
                    break;
                case NSEventType.LeftMouseUp:
                    mouseView?.MouseUp(theEvent);
                    mouseView = null;
                    break;
                case NSEventType.KeyDown:
                    FirstResponder.KeyDown(theEvent);
                    break;
                case NSEventType.ScrollWheel:
                    contentView?.HitTest(theEvent.LocationInWindow)?.ScrollWheel(theEvent);
                    break;
            }
        }

        public NSView ContentView
        {
            get => contentView;
            set
            {
                if (contentView != null) contentView.window = null;
                contentView = value;
                // The content view is given the whole window frame, where AppKit gives it the
                // content rectangle, which leaves out a titled window's title bar.
                if (value != null) { value.window = this; value.Frame = new CGRect(0, 0, Frame.Width, Frame.Height); }
            }
        }

        public NSViewController ContentViewController
        {
            get => contentViewController;
            set { contentViewController = value; ContentView = value?.View; }
        }

        public void SetFrame(CGRect frameRect, bool display)
        {
            Frame = frameRect;
            if (contentView != null) contentView.Frame = new CGRect(0, 0, frameRect.Width, frameRect.Height);
        }

        /// <summary>Shows the window: prints one line naming it and its content controller.</summary>
        public virtual void MakeKeyAndOrderFront(NSObject sender)
        {
            var app = NSApplication.SharedApplication;
            if (!app.windows.Contains(this)) app.windows.Add(this);
            app.KeyWindow = this;
            bool appearing = !IsVisible;
            IsVisible = true;
            if (appearing) contentViewController?.ViewWillAppear();
            contentView?.LayoutSubtreeIfNeeded();
            Console.WriteLine($"NSWindow {GetType().Name} \"{Title}\" shown with {contentViewController?.GetType().Name ?? contentView?.GetType().Name ?? "no content"}");
        }

        public virtual void Close()
        {
            if (!IsVisible) return;
            IsVisible = false;
            var app = NSApplication.SharedApplication;
            app.windows.Remove(this);
            if (app.KeyWindow == this) app.KeyWindow = null;
            contentViewController?.ViewDidDisappear();
        }
    }

    public class NSWindowController : NSResponder
    {
        NSWindow window;
        public NSWindowController() { }
        public NSWindowController(NSWindow window) { Window = window; }
        public NSWindow Window
        {
            get => window;
            set { window = value; if (value != null) value.WindowController = this; }
        }
        public NSViewController ContentViewController
        {
            get => window?.ContentViewController;
            set { if (window != null) window.ContentViewController = value; }
        }
        public virtual void ShowWindow(NSObject sender) => window?.MakeKeyAndOrderFront(sender);
        public void Close() => window?.Close();
    }
}

namespace AppKit
{
    /// <summary>The pasteboard keeps what was last put on it, by type.</summary>
    public class NSPasteboard : NSObject
    {
        public static NSPasteboard GeneralPasteboard { get; } = new NSPasteboard();
        public static string NSPasteboardTypeString => "public.utf8-plain-text";

        readonly Dictionary<string, string> contents = new Dictionary<string, string>();

        /// <summary>
        /// Always returns 1; AppKit returns the pasteboard's change count, which goes up with each
        /// clear.
        /// </summary>
        public nint ClearContents()
        {
            contents.Clear();
            return 1;
        }

        public bool SetStringForType(string str, string type)
        {
            contents[type] = str;
            return true;
        }

        public string GetStringForType(string type) => contents.TryGetValue(type, out var str) ? str : null;
    }
}

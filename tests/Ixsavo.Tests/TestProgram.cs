using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixsavo.Tests
{
    /// <summary>Starts the program as the user does (MainClass.Main), with its home folder in a temporary folder.</summary>
    static class TestProgram
    {
        /// <summary>How long a test waits for what the program does in the background: the time a loaded machine takes (a wait
        /// ends as soon as its result is there).</summary>
        public static readonly TimeSpan wait = TimeSpan.FromSeconds(20);

        /// <summary>The reactions by their support's id.</summary>
        public static System.Collections.Generic.Dictionary<string, ixsavo.model.solver.constraint_results> byId(this ixsavo.model.solver.reactions_solution r) =>
            (r.constraintResults ?? new ixsavo.model.solver.constraint_results[0]).Where(c => c.constraintId != null).GroupBy(c => c.constraintId).ToDictionary(g => g.Key, g => g.First());

        /// <summary>The calculation an edit brings: the last to arrive after it, once none has come for 600 ms (one the
        /// 280 ms throttle queued before the edit may still arrive first).</summary>
        public static ixsavo.model.calculation.SHBeamCalculationResult calculationAfter(ixsavo.view.design.controller.CalculationController calculations, Action edit)
        {
            var results = new System.Collections.Generic.List<ixsavo.model.calculation.SHBeamCalculationResult>();
            // The lock keeps the handler from adding while the loop counts or reads the list.
            Action<ixsavo.model.calculation.SHBeamCalculationResult> add = r => { lock (results) results.Add(r); };
            calculations.BeamCalculated += add;
            edit();
            // The wait ends once at least one result has come and none more arrive over a 600 ms
            // sleep; seen starts at -1, so the first pass never ends it. With a 20 s wait the loop
            // sleeps at most 34 times, about 20.4 s.
            for (int seen = -1, i = 0; i * 600 < wait.TotalMilliseconds; i++)
            {
                System.Threading.Thread.Sleep(600);
                lock (results) { if (results.Count > 0 && results.Count == seen) break; seen = results.Count; }
            }
            calculations.BeamCalculated -= add;
            // If nothing arrived, LastOrDefault gives null and IsType fails the test.
            lock (results) return Assert.IsType<ixsavo.model.calculation.SHBeamCalculationResult>(results.LastOrDefault());
        }

        /// <summary>A click (the second of a double click with clicks 2) at the window location, sent through the window, which hit-tests down its shown views as AppKit does.</summary>
        public static void click(CoreGraphics.CGPoint at, int clicks = 1) => drag(at, at, clicks);

        /// <summary>A press at the window location, moved to another and released there, sent through the window.</summary>
        public static void drag(CoreGraphics.CGPoint from, CoreGraphics.CGPoint to, int clicks = 1)
        {
            var window = AppKit.NSApplication.SharedApplication.KeyWindow;
            window.ContentView.LayoutSubtreeIfNeeded(); // the window's layout pass, before the user sees it
            window.SendEvent(new AppKit.NSEvent { Type = AppKit.NSEventType.LeftMouseDown, LocationInWindow = from, ClickCount = clicks });
            // A plain click sends no drag event.
            if (to != from)
                window.SendEvent(new AppKit.NSEvent { Type = AppKit.NSEventType.LeftMouseDragged, LocationInWindow = to });
            window.SendEvent(new AppKit.NSEvent { Type = AppKit.NSEventType.LeftMouseUp, LocationInWindow = to, ClickCount = clicks });
        }

        /// <summary>The wheel turned over the window location, dy points (negative: down the content), sent through the window.</summary>
        public static void scroll(CoreGraphics.CGPoint at, double dy) =>
            AppKit.NSApplication.SharedApplication.KeyWindow.SendEvent(new AppKit.NSEvent { Type = AppKit.NSEventType.ScrollWheel, LocationInWindow = at, ScrollingDeltaY = (nfloat)dy });

        /// <summary>A key typed: its characters sent through the window.</summary>
        public static void type(string characters) =>
            AppKit.NSApplication.SharedApplication.KeyWindow.SendEvent(new AppKit.NSEvent { Type = AppKit.NSEventType.KeyDown, Characters = characters });

        /// <summary>A click at the view's centre.</summary>
        public static void click(jalrofen.view.IPortableView view, int clicks = 1)
        {
            AppKit.NSApplication.SharedApplication.KeyWindow.ContentView.LayoutSubtreeIfNeeded();
            var v = (AppKit.NSView)view.nativeView;
            // A view with no size can't be hit, so the test fails here instead of clicking
            // somewhere else.
            Assert.True(v.Frame.Width > 0 && v.Frame.Height > 0);
            // The window origin in view coordinates is minus the view's origin in the window. For
            // example, an unscaled 80×20 view at (100, 50) gives o = (-100, -50) and a click at
            // (140, 60).
            var o = v.ConvertPointFromView(new CoreGraphics.CGPoint(0, 0), null);
            click(new CoreGraphics.CGPoint(v.Frame.Width / 2 - o.X, v.Frame.Height / 2 - o.Y), clicks);
        }

        /// <summary>A click where the view draws the text (a glyph drawn on it, not a view of its own).</summary>
        public static void clickDrawn(jalrofen.view.IPortableView view, string text)
        {
            var glyph = System.Text.RegularExpressions.Regex.Match(ixsavo.api.ExportLinkService.drawSvg(view), "<text x=\"([\\d.]+)\" y=\"([\\d.]+)\"[^>]*matrix\\(1 0 0 1 ([\\d.]+) ([\\d.]+)\\)\">" + text + "<");
            // If the text is not drawn, the groups are empty and double.Parse throws
            // FormatException.
            double at(int i) => double.Parse(glyph.Groups[i].Value, System.Globalization.CultureInfo.InvariantCulture);
            var origin = ((AppKit.NSView)view.nativeView).ConvertPointFromView(new CoreGraphics.CGPoint(0, 0), null);
            click(new CoreGraphics.CGPoint(at(1) + at(3) - origin.X, at(2) + at(4) - origin.Y));
        }

        public static string newHome()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each call gets its own empty
            // folder.
            var home = Path.Combine(Path.GetTempPath(), "ixsavo-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            return home;
        }

        // A start is a new process: the last one's writes are done, and the designs it read are read again.
        public static void start(string home)
        {
            // This uses the previous start's service while HOME still points at its home. On the
            // first start there is no service.
            jalrofen.app.PersistenceService.Default?.listAllKeysSortedByTime(default, "design");
            Environment.SetEnvironmentVariable("HOME", home);
            // The cached models are cleared so Main reads them again from the new home. If a field
            // is renamed, GetField returns null and SetValue throws.
            foreach (var name in new[] { "s_beamModels", "s_sectionModels" })
                typeof(jalrofen.app.user_context).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            beamer.db.SectionSearchService.instance = null; // the section tables are not loaded yet
            // Main is private, so it is reached by reflection. Its exceptions arrive wrapped in
            // TargetInvocationException.
            typeof(ixsavo.full.osx.MainClass).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { new string[0] });
        }
    }
}

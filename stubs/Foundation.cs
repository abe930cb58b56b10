// Stand-in for Xamarin.Mac (Foundation): the members the project calls, doing the plain thing.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Foundation
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute
    {
        /// <summary>
        /// The selector is dropped, and the stub has no Selector property to read it back, unlike
        /// Xamarin.Mac.
        /// </summary>
        public ExportAttribute(string selector) { }
    }

    /// <summary>Runs what was queued for the main thread; NSApplication.Main drains it.</summary>
    public static class MainThreadQueue
    {
        static readonly Queue<Action> queue = new Queue<Action>();
        internal static Thread mainThread;

        public static void Enqueue(Action action)
        {
            lock (queue) queue.Enqueue(action);
        }

        public static bool IsMainThread => mainThread == null || mainThread == Thread.CurrentThread;

        /// <summary>Runs every queued action, those queued meanwhile included.</summary>
        public static void Drain()
        {
            while (true)
            {
                Action next;
                lock (queue)
                {
                    if (queue.Count == 0) return;
                    next = queue.Dequeue();
                }
                next();
            }
        }
    }

    public class NSObject : IDisposable
    {
        public virtual void InvokeOnMainThread(Action action)
        {
            // Off the main thread the action is only queued, and the call returns before it runs;
            // Xamarin.Mac blocks the caller until the action has run on the main thread.
            if (MainThreadQueue.IsMainThread) action();
            else MainThreadQueue.Enqueue(action);
        }

        public virtual void BeginInvokeOnMainThread(Action action) => MainThreadQueue.Enqueue(action);

        public void Dispose() => Dispose(true);
        protected virtual void Dispose(bool disposing) { }
    }

    public class NSString : NSObject
    {
        readonly string value;
        public NSString(string value) { this.value = value ?? ""; }
        public nint Length => value.Length;
        public override string ToString() => value;
        public static implicit operator string(NSString s) => s?.value;
        public static explicit operator NSString(string s) => new NSString(s);
        public void DrawString(CoreGraphics.CGRect rect, NSDictionary attributes) { }
        public void DrawString(CoreGraphics.CGPoint point, NSDictionary attributes) { }
        /// <summary>No font metrics here: each character is taken as half the font's point size wide, a line as 1.2 times its size high.</summary>
        public CoreGraphics.CGSize StringSize(NSDictionary attributes)
        {
            double size = attributes?[NSAttributedString.FontAttributeName] is AppKit.NSFont font ? (double)font.PointSize : 12;
            return new CoreGraphics.CGSize(value.Length * size * 0.5, size * 1.2);
        }
    }

    public class NSDictionary : NSObject
    {
        readonly Dictionary<object, object> values = new Dictionary<object, object>();
        public NSDictionary() { }
        public NSDictionary(object first, object firstValue, params object[] more)
        {
            values[first] = firstValue;
            for (int i = 0; i + 1 < more.Length; i += 2) values[more[i]] = more[i + 1];
        }
        public object this[object key] => values.TryGetValue(key, out var v) ? v : null;
        public nuint Count => (nuint)values.Count;
        public NSObject[] Keys { get { var keys = new List<NSObject>(); foreach (var k in values.Keys) keys.Add(k as NSObject ?? new NSString(k.ToString())); return keys.ToArray(); } }
    }

    public class NSAttributedString : NSObject
    {
        public static readonly NSString FontAttributeName = new NSString("NSFont");
        public static readonly NSString ForegroundColorAttributeName = new NSString("NSColor");
        public NSAttributedString(string str) { Value = str; }
        public string Value { get; }
    }

    public class NSUrl : NSObject
    {
        public NSUrl(string url) { AbsoluteString = url; }
        public static NSUrl FromString(string url) => url == null ? null : new NSUrl(url);
        public static NSUrl FromFilename(string path) => new NSUrl("file://" + path) { Path = path };
        public string AbsoluteString { get; }
        /// <summary>
        /// This is set only by FromFilename and stays null for a URL made from a string; a real
        /// NSUrl parses the path out of any file URL.
        /// </summary>
        public string Path { get; private set; }
        public override string ToString() => AbsoluteString;
    }

    public class NSNotification : NSObject
    {
        public NSNotification() { }
        public NSNotification(string name, NSObject obj) { Name = name; Object = obj; }
        public string Name { get; }
        public NSObject Object { get; }
    }

    public class NSNotificationCenter : NSObject
    {
        public static NSNotificationCenter DefaultCenter { get; } = new NSNotificationCenter();
        readonly List<(string name, Action<NSNotification> handler, NSObject token)> observers = new List<(string, Action<NSNotification>, NSObject)>();

        /// <summary>
        /// fromObject is ignored, so the handler hears every sender, whereas a real notification
        /// center passes on only posts from that object.
        /// </summary>
        public NSObject AddObserver(NSString name, Action<NSNotification> handler, NSObject fromObject = null)
        {
            var token = new NSObject();
            observers.Add((name, handler, token));
            return token;
        }

        public void RemoveObserver(NSObject token) => observers.RemoveAll(o => o.token == token);

        public void PostNotificationName(string name, NSObject obj)
        {
            foreach (var o in observers.ToArray())
                if (o.name == name) o.handler(new NSNotification(name, obj));
        }
    }

    /// <summary>The user's defaults, kept as on a Mac in the home folder's Library/Preferences (one file per home folder).</summary>
    public class NSUserDefaults : NSObject
    {
        static readonly Dictionary<string, NSUserDefaults> byHome = new Dictionary<string, NSUserDefaults>();
        public static NSUserDefaults StandardUserDefaults
        {
            get
            {
                var path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Library", "Preferences", "Ixsavo.defaults.json");
                lock (byHome)
                    return byHome.TryGetValue(path, out var d) ? d : byHome[path] = new NSUserDefaults(path);
            }
        }
        readonly string path;
        readonly Dictionary<string, string> values = new Dictionary<string, string>();

        NSUserDefaults(string path)
        {
            this.path = path;
            if (System.IO.File.Exists(path))
                values = System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(path));
        }

        void set(string key, string value)
        {
            values[key] = value;
            Synchronize();
        }

        public void SetString(string value, string key) => set(key, value);
        public string StringForKey(string key) => values.TryGetValue(key, out var v) ? v : null;
        public bool Synchronize()
        {
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            System.IO.File.WriteAllText(path, System.Text.Json.JsonSerializer.Serialize(values));
            return true;
        }
        public NSDictionary ToDictionary()
        {
            var more = new List<object>();
            foreach (var kv in values) { more.Add(new NSString(kv.Key)); more.Add(kv.Value); }
            return more.Count == 0 ? new NSDictionary() : new NSDictionary(more[0], more[1], more.GetRange(2, more.Count - 2).ToArray());
        }
    }

    public enum NSSearchPathDirectory : ulong { ApplicationSupportDirectory = 14, DocumentDirectory = 9, CachesDirectory = 13 }
    [Flags]
    public enum NSSearchPathDomain : ulong { None = 0, User = 1, Local = 2, Network = 4, System = 8, All = 0xffff }

    /// <summary>The user's folders are those of the machine's home folder, as on a Mac.</summary>
    public class NSFileManager : NSObject
    {
        public static NSFileManager DefaultManager { get; } = new NSFileManager();
        /// <summary>
        /// domains is ignored, and one user-folder URL is returned whatever is asked; Foundation
        /// returns one URL for each requested domain.
        /// </summary>
        public NSUrl[] GetUrls(NSSearchPathDirectory directory, NSSearchPathDomain domains)
        {
            var library = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Library");
            var path = directory switch
            {
                NSSearchPathDirectory.ApplicationSupportDirectory => System.IO.Path.Combine(library, "Application Support"),
                NSSearchPathDirectory.CachesDirectory => System.IO.Path.Combine(library, "Caches"),
                _ => System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Documents"),
            };
            return new[] { NSUrl.FromFilename(path) };
        }
    }

    public class NSLocale : NSObject
    {
        public static string[] PreferredLanguages => new[] { System.Globalization.CultureInfo.CurrentUICulture.Name.Length > 0 ? System.Globalization.CultureInfo.CurrentUICulture.Name : "en" };
    }

    /// <summary>The application's bundle: its resources are the files beside the program.</summary>
    public class NSBundle : NSObject
    {
        public static NSBundle MainBundle { get; } = new NSBundle();
        public string ResourcePath => AppContext.BaseDirectory;
        static string Version => System.Reflection.Assembly.GetEntryAssembly()?.GetName().Version?.ToString(3) ?? "1.0.0";
        /// <summary>
        /// Only the two version keys are answered, from the entry assembly; any other key gives
        /// null, where a real bundle reads it from Info.plist.
        /// </summary>
        public NSObject ObjectForInfoDictionary(string key) =>
            key == "CFBundleShortVersionString" || key == "CFBundleVersion" ? new NSString(Version) : null;
    }
}

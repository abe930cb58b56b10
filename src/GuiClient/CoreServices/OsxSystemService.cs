/*
 * Stores settings strings in the macOS user defaults and reads bundled assets from the main
 * bundle's resource folder. Keys are stored through AsCocoaKeyString. listStoreKeys returns only
 * keys that begin with the user-settings prefix, with that prefix removed.
 */
using System;
using System.IO;
using System.Linq;
using Foundation;
using jalrofen.app;
using jalrofen.system;

namespace jalrofen.system
{
    partial class OsxSystemService : AbstractSystemServices
    {
        public override void StoreString(string key, string value)
        {
            // note this will mess with OSX's own permission system if you ever
            // change YOUR_APP_NAME_HERE
            NSUserDefaults.StandardUserDefaults.SetString(value, key.AsCocoaKeyString());

            // Synchronize writes the defaults out at once instead of waiting for the system's
            // periodic save.
            NSUserDefaults.StandardUserDefaults.Synchronize();
        }

        public override string LoadString(string key)
        {
            // Returns null when nothing is stored under the key.
            return NSUserDefaults.StandardUserDefaults.StringForKey(key.AsCocoaKeyString());
        }

        public override string[] listStoreKeys()
        {
            // Example: a stored key made of the prefix followed by theme is listed as theme, and
            // keys without the prefix are left out. The ordinal match is case-sensitive.
            return NSUserDefaults.StandardUserDefaults.ToDictionary().Keys.Select(k => k.ToString())
                .Where(k => k.StartsWith(Constants.UserSettingsBaseKey, StringComparison.Ordinal))
                .Select(k => k.Substring(Constants.UserSettingsBaseKey.Length)).ToArray();
        }

        public override Stream OpenAssetFileStream(string path)
        {
            // A missing file makes File.OpenRead throw; tryOpenAssetFileStream is the form that
            // checks first.
            return File.OpenRead(Path.Combine(NSBundle.MainBundle.ResourcePath, path));
        }

        public override bool tryOpenAssetFileStream(string path, out Stream stream)
        {
            var fullPath = Path.Combine(NSBundle.MainBundle.ResourcePath, path);
            stream = File.Exists(fullPath) ? File.OpenRead(fullPath) : null;
            return stream != null;
        }

        public override string[] listAssets(string path)
        {
            var fullPath = Path.Combine(NSBundle.MainBundle.ResourcePath, path);
            // Lists file and folder names without their paths; a missing folder gives an empty
            // array.
            return Directory.Exists(fullPath) ? Directory.GetFileSystemEntries(fullPath).Select(Path.GetFileName).ToArray() : new string[0];
        }
    }
}

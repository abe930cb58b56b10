using Foundation;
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

            NSUserDefaults.StandardUserDefaults.Synchronize();
        }
    }
}

using System.Collections.Generic;
using System.IO;
using System.Linq;
using jalrofen.system.disk;

namespace ixsavo.local_store
{
    // A folder of files keyed on a relative path ("collection/id" or "collection/id/revision").
    class LocalStore
    {
        public readonly string directory;

        public LocalStore(string directory)
        {
            this.directory = directory;
        }

        public string pathOf(string key) => $"{directory}/{key}";

        public void put(byte[] data, string key, DeleteMode mode)
        {
            SystemFiles.fileWrite(pathOf(key), data);
        }

        public string get(string key) => SystemFiles.fileExists(pathOf(key)) ? SystemFiles.readStringFromFile(pathOf(key)) : null;

        public void delete(string key)
        {
            if (SystemFiles.fileExists(pathOf(key))) SystemFiles.fileDelete(pathOf(key));
        }

        // The files directly under the folder of the key, newest first.
        public IEnumerable<FileInfo> files(string key)
        {
            DirectoryInfo folder = new DirectoryInfo(pathOf(key));
            if (!folder.Exists) return Enumerable.Empty<FileInfo>();
            return folder.GetFiles().Where(f => !f.Name.EndsWith(".writing")).OrderByDescending(f => f.LastWriteTimeUtc);
        }

        // The folders directly under the folder of the key.
        public IEnumerable<string> folders(string key)
        {
            DirectoryInfo folder = new DirectoryInfo(pathOf(key));
            if (!folder.Exists) return Enumerable.Empty<string>();
            return folder.GetDirectories().Select(d => d.Name);
        }
    }
}

/*
 * Writes text to disk as UTF-8, with optional gzip compression, and reads it back. Whether a file
 * is compressed is found from its gzip header, not passed in by the caller. A write goes to a
 * sibling .writing file first and then replaces the target, creating any missing folders on the
 * way.
 */
using System.IO;
using System.IO.Compression;

namespace jalrofen.system.disk
{
    static class SystemFiles
    {
        public static void writeStringToFile(string path, string data, bool compressed)
        {
            byte[] bytes = Encoding.utf8.encode(data);
            if (compressed)
            {
                using MemoryStream zipped = new MemoryStream();
                // The GZipStream must be disposed before ToArray so that its last block and footer
                // reach the buffer; ToArray still works after the MemoryStream is closed.
                using (GZipStream gzip = new GZipStream(zipped, CompressionLevel.Optimal))
                {
                    gzip.Write(bytes, 0, bytes.Length);
                }
                bytes = zipped.ToArray();
            }
            fileWrite(path, bytes);
        }

        // Reads a file written by writeStringToFile, compressed or not.
        public static string readStringFromFile(string path)
        {
            byte[] bytes = fileRead(path);
            // 0x1f 0x8b is the gzip header, so a file written with compressed false is read as
            // plain text, and so is any file shorter than two bytes.
            if (bytes.Length > 1 && bytes[0] == 0x1f && bytes[1] == 0x8b)
            {
                using GZipStream gzip = new GZipStream(new MemoryStream(bytes), CompressionMode.Decompress);
                using MemoryStream plain = new MemoryStream();
                gzip.CopyTo(plain);
                bytes = plain.ToArray();
            }
            return Encoding.utf8.decode(bytes);
        }

        public static void fileWrite(string path, byte[] data)
        {
            string containingDirectory = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(containingDirectory))
            {
                Directory.CreateDirectory(containingDirectory);
            }
            // The target is replaced only after the whole data is in the side file; an existing
            // target is overwritten.
            string temporary = path + ".writing";
            File.WriteAllBytes(temporary, data);
            File.Move(temporary, path, true);
        }

        public static byte[] fileRead(string path) => File.ReadAllBytes(path);

        public static bool fileExists(string path) => File.Exists(path);

        public static void fileDelete(string path) => File.Delete(path);
    }
}

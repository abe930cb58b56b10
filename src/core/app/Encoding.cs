/*
 * Wraps a .NET text encoding to turn strings into bytes and back; its single shared instance is
 * UTF-8 without a byte-order mark.
 */
using System.IO;
using System.IO.Compression;

namespace jalrofen.system.disk
{
    class Encoding
    {
        public static readonly Encoding utf8 = new Encoding(new System.Text.UTF8Encoding(false));

        private readonly System.Text.Encoding encoding;

        Encoding(System.Text.Encoding encoding)
        {
            this.encoding = encoding;
        }

        public byte[] encode(string text) => encoding.GetBytes(text);

        public string decode(byte[] bytes) => encoding.GetString(bytes);
    }
}

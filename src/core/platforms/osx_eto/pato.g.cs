using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;

using jalrofen.util.collections;

namespace jalrofen.iron
{
    // ReSharper disable PossibleNullReferenceException
    // ReSharper disable AccessToDisposedClosure

    static class Pato
    {
        private const int KEY_SIZE = 256;
        private const int BLOCK_SIZE = 128;
        private const int FEEDBACK_SIZE = 128;
    }
}

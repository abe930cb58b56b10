using System.Runtime.CompilerServices;

using System.Security.Cryptography;

using jalrofen.util.collections;

using jalrofen.iron;

namespace jalrofen.beamer
{
    internal class SectionDbGravyService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SectionDbGravyService()
        {
        }
    }
}

using System.Runtime.CompilerServices;

namespace jalrofen.drawing {
    internal class FontFamily {
        public readonly string Name;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FontFamily(string name) {
            this.Name = name;
        }
    }
}

using System.Runtime.CompilerServices;
using jalrofen.system;
using AppKit;
using CoreGraphics;
using _mi = System.Runtime.CompilerServices.MethodImplOptions;

namespace jalrofen.view {
    internal class VerticalNativeOsxScrollView : AbstractNativeOsxScrollView<PortableScrollView> {

        [MethodImpl(_mi.NoInlining)]
        public VerticalNativeOsxScrollView() : base() {
        }

    }
}

/*
 * A scroll view tied to PortableScrollView that, beyond its base class, only stores whether it is
 * a document, through the write-only isDocument.
 */
using System.Runtime.CompilerServices;
using jalrofen.system;
using AppKit;
using CoreGraphics;
using _mi = System.Runtime.CompilerServices.MethodImplOptions;

namespace jalrofen.view {
    internal class VerticalNativeOsxScrollView : AbstractNativeOsxScrollView<PortableScrollView>, INativeScrollView {

        private bool _isDocument;
        public bool isDocument { [MethodImpl(_mi.NoInlining)]set => _isDocument = value; }

        [MethodImpl(_mi.NoInlining)]
        public VerticalNativeOsxScrollView() : base() {
        }

    }
}

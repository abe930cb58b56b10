/*
 * Binds portable views to strong-reference native views. The non-generic class uses the interface
 * itself as the native type.
 */
using jalrofen.vectors;

namespace jalrofen.view
{
	class PortableStrongReferenceView<NATIVE_VIEW> : APortableView<NATIVE_VIEW>, IPortableStrongReferenceView, IPortableView where NATIVE_VIEW : class, IStrongReferenceNativeView
	{

	}

	class PortableStrongReferenceView : PortableStrongReferenceView<IStrongReferenceNativeView>
	{

	}
}

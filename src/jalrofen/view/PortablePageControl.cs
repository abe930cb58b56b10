/*
 * A page control view over a native page control, adding nothing of its own.
 */
using jalrofen.exception;
using jalrofen.value;
using jalrofen.vectors;

namespace jalrofen.view
{
	class PortablePageControl : APortableView<INativePageControl>
	{

	}
}

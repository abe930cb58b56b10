using System.Collections.Generic;
using System.Linq;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.util.geometry
{
	/// <summary>A view whose children are laid out inside a rectangle of its own (not its whole bounds).</summary>
	interface ISubviewBounds { rectangle subviewBounds { get; } }
}

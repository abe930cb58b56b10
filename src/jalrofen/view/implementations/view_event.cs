using System;
using System.Linq;
using jalrofen.drawing;
using jalrofen.vectors;

namespace jalrofen.view
{
	/// <summary>What happened on a view, where (in the view's coordinates) and on which subview.</summary>
	abstract class view_event
	{
		public IPortableView source;
		public Vector relativeLocation;
	}
}

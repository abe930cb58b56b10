using System.Collections.Generic;

namespace jalrofen.view
{
	/// <summary>A cell of a view's table layout: a subview, how far it is inset from the left, and what it shows.</summary>
	internal class table_cell
	{
		/// <summary>
		/// Fields start as null, 0 and false until set, and nothing here checks them.
		/// </summary>
		public IPortableView view;
		public double inset;
		public string content;
		/// <summary>Set by containToTheLeft: the cell starts at the row's left edge.</summary>
		public bool fromLeft;
	}
}

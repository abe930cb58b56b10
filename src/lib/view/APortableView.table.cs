using System.Collections.Generic;

namespace jalrofen.view
{
	/// <summary>A cell of a view's table layout: a subview, how far it is inset from the left, and what it shows.</summary>
	internal class table_cell
	{
		public IPortableView view;
		public double inset;
		public string content;
		/// <summary>Set by containToTheLeft: the cell starts at the row's left edge.</summary>
		public bool fromLeft;
	}

	// A view laid out as rows of cells (the material card, the load cells): each row the view's height shared out, its cells side by side.
	internal abstract partial class APortableView<N>
	{
		readonly List<List<table_cell>> tableRows = new List<List<table_cell>>();

		/// <summary>The cell of <paramref name="view"/> (made and added as a subview, this view made first, if not yet there), inset from the left, showing <paramref name="content"/>.</summary>
		protected table_cell new_horizontal_cell_with_content<V>(ref V view, double inset, string content = null) where V : IPortableView, new()
		{
			if (view == null)
				view = new V();
			if (!subviews.Contains(view))
			{
				// This view is made before its first child is added (a card's create() may build its table before base.create()).
				nativeInit(() => { });
				addSubviews(view);
			}
			return new table_cell { view = view, inset = inset, content = content };
		}

		/// <summary>The cell of a label showing <paramref name="text"/>.</summary>
		protected table_cell new_horizontal_cell_with_content(ref PortableLabelView label, string text)
		{
			var cell = new_horizontal_cell_with_content(ref label, 0, text);
			label.Text = text;
			return cell;
		}

		List<table_cell> currentTableRow()
		{
			if (tableRows.Count == 0)
				tableRows.Add(new List<table_cell>());
			return tableRows[tableRows.Count - 1];
		}

		/// <summary>Puts the cell in the current row, after the cell before it.</summary>
		protected void containNextToPrev(table_cell cell) => currentTableRow().Add(cell);

		/// <summary>Puts the cell in the current row, from its left edge.</summary>
		protected void containToTheLeft(table_cell cell)
		{
			cell.fromLeft = true;
			currentTableRow().Add(cell);
		}

		/// <summary>Starts a new row.</summary>
		protected void nextRow() => tableRows.Add(new List<table_cell>());

		/// <summary>Lays the rows out top to bottom, each as high as the view's height shared out over the rows with cells; a row's cells share its width.</summary>
		protected void LayoutTableSubviews()
		{
			var rows = tableRows.FindAll(r => r.Count > 0);
			if (rows.Count == 0)
				return;
			var bounds = frame;
			double width = bounds.B.x - bounds.A.x, rowHeight = (bounds.B.y - bounds.A.y) / rows.Count;
			for (int i = 0; i < rows.Count; i++)
			{
				double x = 0, cellWidth = width / rows[i].Count;
				foreach (var cell in rows[i])
				{
					if (cell.fromLeft)
						x = 0;
					var left = x + cell.inset;
					cell.view.frame = new jalrofen.drawing.rectangle(left, i * rowHeight, System.Math.Max(0, cellWidth - cell.inset), rowHeight);
					x += cellWidth;
				}
			}
		}
	}
}

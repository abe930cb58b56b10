/*
 * Wraps one load editor in a table cell, and before each layout switches the editor to its compact
 * form whenever the cell is narrower than 400.
 */
using jalrofen.view;

namespace ixsavo.view.design.loadpanel
{
    class LoadCellView : PortableCellView
    {
        public LoadEditView content => _content;
        private readonly LoadEditView _content;

        public override void create()
        {
            containNextToPrev(new_horizontal_cell_with_content(_content, 16));
        }

        public override void LayoutSubviews()
        {
            _content.isCompact = currentWidth < 400;
            LayoutTableSubviews();
        }

        public LoadCellView()
        {
            _content = new LoadEditView();
        }
    }
}

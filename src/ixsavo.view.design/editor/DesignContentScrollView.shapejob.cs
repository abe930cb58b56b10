using System.Linq;
using jalrofen.view;

namespace ixsavo.view.design.editor
{
    internal partial class DesignContentScrollView
    {
        /// <summary>
        ///     The design screen's top toolbar (DesignView puts it among the content): the left column's first row.
        /// </summary>
        private IPortableView topToolbar => subviews.OfType<DesignViewTopToolbar>().FirstOrDefault();
    }
}

using ixsavo.model.design.loads;

namespace ixsavo.view.design.loadpanel
{
    partial class LoadEditView
    {
        /// <summary>The designation of the thing the view edits (its inputs are shown by it).</summary>
        string id => _model?.designation;
    }
}

/*
 * Three string keys, title, description and notes, for the nonlinear deflection screen.
 */
using ixsavo.app;
using ixsavo.app.view;
using ixsavo.view.nls;
using ixsavo.view.nls.view.hashmap;

namespace ixsavo.view.nls
{
    /// <summary>Nonlinear deflection UI strings</summary>
    enum NLDeflectionUI
    {
        title,
        description,
        notes
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.app;
using ixsavo.view.crosssections.library;

namespace ixsavo.view.geometrylibrary
{
    /// <summary>The state the section picker works on: the user's design preferences (favourite sections, design axis).</summary>
    class ViewState
    {
        public user_design_preferences user_design_model;

        public static ViewState create(user_context context, PersistenceService persistenceService) =>
            new ViewState { user_design_model = context.user_design_model };
    }
}

using System;
using System.IO;
using jalrofen.app;
using jalrofen.core.config;
using ixsavo.view.design;
using ixsavo.view.design.controller;

namespace ixsavo.view.home
{
    /// <summary>The design editor on the design the user context holds to open next (a new design from the home screen's cards).</summary>
    class ProtoFileActivity
    {
        /// <summary>Opens the editor on that design, as the home screen opens a saved one.</summary>
        public void start(user_context userContext)
        {
            // A FileNotFoundException from any step ends start() with nothing shown; when
            // openModel throws, the editor is never pushed.
            try
            {
                var designController = new BeamDesignViewController();
                designController.userUnits = userContext.units; // before openModel queues the first calculation
                designController.openModel(userContext.designStateSnapshotModel.modelId, true);
                Platform.Current.UIFramework.pushActivity<DesignViewActivity>(userContext, designController, new activity_props());
            }
            catch (FileNotFoundException)
            {
            }
        }
    }
}

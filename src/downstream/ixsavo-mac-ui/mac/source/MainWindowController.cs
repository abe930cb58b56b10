/*
 * Opens the help URL from Strings through the mediator when AppKit sends the showHelp: action to
 * the main window controller.
 */
using AppKit;
using CoreGraphics;
using Foundation;
using jalrofen.app;
using jalrofen.app.view;
using jalrofen.drawing;
using jalrofen.persist;
using ixsavo.app;
using ixsavo.app.mediator;
using ixsavo.app.view;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.solver;
using ixsavo.osx.view;
using ixsavo.osx.view.main;
using beamer.model.render.model;
using jalrofen.numerics;
using beamer.common.numbers;
using beamer.common;
using jalrofen.common.logging;
using ixsavo.osx.view.main.page.welcome;
using ixsavo.view.settings;
using jalrofen.config;
using ixsavo.model.plots;
using Newtonsoft.Json;
using jalrofen.persist.context;
using ixsavo.model.materials;
using ixsavo.crosssection;
using ixsavo.persistence;
using ixsavo.model.persistence;
using ixsavo.view.materiallibrary;
using ixsavo.view.design;
using ixsavo.view.design.equations;

namespace ixsavo.osx.view
{
    [Register("MainWindowController")]
    public partial class MainWindowController : NSWindowController
    {
        /// <summary>
        /// AppKit finds this method by the selector in Export, not by the C# name, so renaming the
        /// selector stops showHelp: from reaching it.
        /// </summary>
        [Export("showHelp:")]
        public void openSupportHelpPage(NSNotification notification)
        {
            // The notification argument is never read; the same URL opens whatever sent the
            // action.
            mediator.openUrl(Strings.HELP_URL);
        }
    }
}

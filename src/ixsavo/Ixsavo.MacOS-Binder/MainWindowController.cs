/*
 * Ties the macOS main window to a managed controller and routes the help menu command to a managed
 * method.
 */
using ixtaro.ixsavo;
using ixtaro.ixsavo.view.client;
using ixtaro.ixsavo.view.app;
using Foundation;
using AppKit;
using jalrofen.util.logging;
using jalrofen.models;
using ixsavo.model.material;
using beamer.model.design;
using ixsavo.GISYDesignMetadata;
using ixsavo.controllers;
using ixsavo.model;
using limitstate;
using ixsavo.view;
using ixsavo.model.dao;
using ixsavo.model.providers;
using programlanguage;
using jalrofen.app;
using ixtaro.ixsavo.api;
using Ixsavo.MacOS_Binder.Views;
using ixtaro.ixsavo.api.legacy;
using ixsavo.model.design;
using ixsavo.api;
using Ixsavo.MacOS_Binder.NativeUtility;
using CoreGraphics;
using beamer.model.material;
using ixtaro.ixsavo.beam;
using beamer.analysis;


namespace ixsavo.osx.view
{
    /// <summary>
    /// Register exposes the class to the Objective-C runtime under this name, so interface files
    /// that name MainWindowController bind to it.
    /// </summary>
    [Register("MainWindowController")]
    public class MainWindowController : NSWindowController
    {
        /// <summary>
        /// Export maps the selector showHelp: to this method, so an action sent with that selector
        /// arrives here.
        /// </summary>
        [Export("showHelp:")]
        public void openSupportHelpPage(NSNotification notification) { }
    }
}

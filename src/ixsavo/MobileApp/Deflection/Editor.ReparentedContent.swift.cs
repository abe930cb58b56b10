/*
 * Declares three editor types: a toggle button that keeps a subcaption string and overrides its
 * own foreground drawing; an alert wrapper that holds a native alert behind wireEvents,
 * unwireEvents and show; and a layout class with no members. The three types share no state.
 */
using System.Runtime.CompilerServices;
using beamer.calculations;
using beamer.crosssection;
using beamer.crosssection.compose;
using beamer.crosssection.info;
using beamer.crosssection.materials;
using beamer.crosssection.sketchers;
using jalrofen.app;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.stringextensions;
using jalrofen.utils;
using jalrofen.vectors;
using jalrofen.view;
using limitstate;
using ixsavo.model;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.overall;
using ixsavo.model.settings;
using ixsavo.model.solver;
using ixsavo.view;
using ixsavo.view.components;
using ixsavo.view.design.bendingresult;
using ixsavo.view.design.casespanel;
using ixsavo.view.design.controller;
using ixsavo.view.design.editor;
using ixsavo.view.design.loadpanel;
using ixsavo.view.design.numpad;
using ixsavo.view.geometrylibrary;
using ixsavo.view.materiallibrary;
using ixsavo.view.settings;

namespace ixsavo.view.design.editor
{
    internal class DiagramToggleButton : LabelButtonUIViewEx
    {
        string subcaptionText;

        /// <summary>
        /// Write-only. Assigning it just stores the text in subcaptionText, and there is no getter
        /// to read it back through.
        /// </summary>
        public string subcaption { set => subcaptionText = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void drawForegroundHandler(jalrofen.drawing.IGraphics g)
        {

        }
    }

    public class NetworkErrorAlert
    {
        /// <summary>
        /// Readonly, so it can be assigned only in a field initializer or the constructor. Later
        /// calls cannot swap it for another alert.
        /// </summary>
        private readonly INativeAlert alert;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NetworkErrorAlert()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void wireEvents()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void unwireEvents()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void show()
        {

        }
    }

    class HorizontalStackLayout
    {
    }
}

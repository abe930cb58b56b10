/*
 * Holds the user's units, a number notation and a LoadListView of the beam's loads. updateView is
 * the refresh path: it forwards to the list, which rebuilds its rows from the design controller's
 * beam model.
 */
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.core.application;
using jalrofen.drawing;
using jalrofen.numerics;

using jalrofen.view;
using jalrofen.view.components;

using ixsavo.view;
using ixsavo.view.loremipsum;
using ixsavo.view.touch.recognizer;
using ixsavo.view.nls;
using ixsavo.view.components;
using ixsavo.view.design.controller;
using ixsavo.view.design.numpad;

using ixsavo.model.design;
using ixsavo.model.design.loads;
using System.Runtime.CompilerServices;

namespace ixsavo.view.design.loadpanel
{
    using static ColorSpecification;

    class LoadPanel : APortableView
    {
        /// <summary>
        /// Assigned only through setUserUnits.
        /// </summary>
        LightweightUserUnitsFacade userUnits_;
        /// <summary>The number notation the loads are shown in.</summary>
        public jalrofen.app.number_display_formatting notation { get; set; }
        /// <summary>Takes the user's units.</summary>
        public void setUserUnits(LightweightUserUnitsFacade userUnits) => this.userUnits_ = userUnits;

        LoadListView listView;
        BeamDesignViewController _designViewController;

        /// <summary>
        /// Write-only: the panel keeps the controller without reading it back here.
        /// </summary>
        public BeamDesignViewController designViewController {
            [MethodImpl (MethodImplOptions.NoInlining)]
            set {
                _designViewController = value;
            }
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        public override void create()
        {
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        public override void LayoutSubviews()
        {
        }

        public void updateView()
        {
            // listView must be assigned before this runs. The list itself needs its own
            // designViewController to reach the beam model.
            listView.updateViewModels();
        }

        public void triggerClearInteractionConditionally(FocusableView excludedView)
        {
        }
    }
}

/*
 * Lists the beam's loads as rows keyed by string, each row carrying its IThingOnABeam. onCreate
 * pins the collection view so it cannot scroll or bounce. updateViewModels pulls the loads from
 * the design controller's beam model and hands them to makeViewModels, which turns each load into
 * a (type, id, load) entry for setSource.
 */
using System.Runtime.CompilerServices;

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

namespace ixsavo.view.design.loadpanel
{
    class LoadListView : PortableListView<string, IThingOnABeam>, FocusableView
    {
        /// <summary>
        /// Only the write-only designViewController setter assigns this; updateViewModels reads it.
        /// </summary>
        BeamDesignViewController _designViewController;

        public BeamDesignViewController designViewController {
            [MethodImpl (MethodImplOptions.NoInlining)]
            set {
                _designViewController = value;
            }
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        public override void onCreate()
        {
            // Scrolling, the scroll indicator and bouncing are all turned off, the inset is zero
            // and the offset is reset to 0, so the rows stay at the top of their parent.
            gripCornerRadius = 2;

            collectionView.ScrollEnabled = false;
            collectionView.ScrollIndicatorVisible = false;
            collectionView.AlwaysBounceVertical = false;
            collectionView.Bounces = false;

            collectionView.ContentInset = new Thickness(0);
            collectionView.SetContentScrollPosition(0);
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        public override void wireEvents()
        {
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        public override void unwireEvents()
        {
        }

        public void updateViewModels()
        {
            // designViewController must be set before this call, or reading beamModel throws a
            // NullReferenceException.
            makeViewModels(_designViewController.beamModel.loads);
        }

        /// <summary>One row per load, under its kind, keyed by its id.</summary>
        void makeViewModels(System.Collections.Generic.IEnumerable<IThingOnABeam> loads)
        {
            // A null loads collection becomes an empty array, so setSource gets zero rows instead
            // of failing. Loads keep the order in which the enumeration yields them.
            setSource(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(loads ?? new IThingOnABeam[0], load => (load.type, load.id, load))));
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        void handleCreateNewLoad()
        {
        }

        public void triggerClearInteractionConditionally(FocusableView excludedView)
        {
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        void forceCollectionView()
        {
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        void updateDataSource(PortableCellView cell, IThingOnABeam entry)
        {
        }
    }
}

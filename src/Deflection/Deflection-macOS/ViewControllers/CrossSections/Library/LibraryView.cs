/*
 * Holds the cross-section library's browser state: its tab categories, its height and width sort
 * keys, its sort and column buttons, list, search bar and settings view, and its subscriptions.
 * Row selection is reported through ItemSelected, and unwireEvents ends every subscription.
 * updateListViewRows asks the list's trail memory and its index-and-jump view to lay themselves
 * out again.
 */
using System;
using beamer;
using beamer.crosssection.info;
using beamer.db;
using beamer.model.crosssection;
using beamer.model.db;
using jalrofen.app;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.redux;
using jalrofen.system;
using jalrofen.view;
using jalrofen.view.misc;
using jalrofen.view.modals;
using jalrofen.view.popovermenus;
using mac.views.misc;
using ixsavo.view.components;
using ixsavo.view.crosssections.fullview;

namespace ixsavo.view.crosssections.library
{
    partial class LibraryView : APortableView
    {
        /// <summary>
        /// Three shape-type keys, one for each tab.
        /// </summary>
        private readonly string[] tabCategories = new string[] { TBytes.shape_type.iw, TBytes.shape_type.standard_channel, TBytes.shape_type.c, };


        private double buttonPadding
        {
            get { return 5; }
        }

        public theme theme
        {
            set { }
        }

        public bool showingSummaryView = true;
        public bool renderingAsSplitView = false;

        /// <summary>
        /// The column keys used when sorting by height and by width.
        /// </summary>
        private readonly string heightSortKey = "AISC.d";
        private readonly string widthSortKey = "AISC.bf";

        protected double splitSize
        {
            get { return 0.866; }
        }

        private theme themeOverride = Deflection.Scheme.Normal;
        jalrofen.drawing.color backgroundColor = Deflection.Scheme.getBackground();

        CrossSectionsLibraryModelContext libraryModelContext = null;
        public CrossSectionsLibraryModelContext modelContext {
            set { libraryModelContext = value; }
        }

        LabelButtonUIViewEx sortDirectionButton;

        LabelButtonUIViewEx abcButton;
        LabelButtonUIViewEx heightButton;
        LabelButtonUIViewEx widthButton;
        LabelButtonUIViewEx displayColumnButton;
        LabelButtonUIViewEx displayColumnOptionsButton;

        IndexTabContainer indexView;
        public GeometryListView listView;
        public PortableSearchBar searchBar;

        public DatabaseSettingsView databaseSettingsView;

        public Action<LibraryView, ShapeInfo> ItemSelected;
        private Action<IPortableView> userInteracted;
        public Action<IPortableView> UserInteracted
        {
            set { userInteracted = value; }
        }

        readonly QueuingCallbackThrottle searchThrottle;
        library_search_filter lastFilterApplied;

        void publishEntrySelectedEvent(ShapeInfo row)
        {
            // Calls the delegate without a null check, so a handler must be attached before any
            // row is selected.
            ItemSelected(this, row);
        }

        public override void unwireEvents()
        {
            // Ends every subscription kept in the list.
            foreach (var s in subscriptions)
            {
                s.unsubscribe();
            }
        }

        public void updateListViewRows()
        {
            // Both the trail memory and the index-and-jump view are marked for layout, so both
            // pick up the new rows.
            listView.trail.memory.setNeedsLayout();
            listView.indexAndJump.setNeedsLayout();
        }

        private void handleColumnOptionSelected(string key)
        {
        }

        readonly subscription_list subscriptions = new subscription_list();
    }
}

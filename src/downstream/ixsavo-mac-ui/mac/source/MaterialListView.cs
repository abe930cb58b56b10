/*
 * A list view of materials whose rows are a four-string tuple: the display name with units, the
 * search keywords, a pseudo label and the label. Each row is shown through material_list_view_row.
 * Callers set its context and models through set-only properties, then call receiveProps with a
 * design id and a material id.
 */
using beamer.common.util.EventArgs;
using Foundation;
using jalrofen.common;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.view;
using operations.common.materials;
using ixsavo.app;
using ixsavo.app.mediator;
using ixsavo.app.view;
using ixsavo.model.design;
using ixsavo.osx.view.main;
using ixsavo.view.design;
using ixsavo.view.design.controller;
using System.Numerics;
using static ixsavo.model.settingsmenu.MenusModel;

namespace ixsavo.view.materiallibrary
{
    internal class MaterialListView : PortableListView<(
        string, /* ui string Display name with units */
        string, /* Search keywords */
        string, /* Pseudo label, like "High stress steels", or "all steel grades" */
        string  /* Label, like "S355", "400 MPa Mild steel", "200 MPa Structural steel" */
    ), material_list_view_row>
    {
        /// <summary>
        /// Set-only: callers assign it and only the view itself can read it.
        /// </summary>
        public color headerBackgroundColor { set; private get; }
        public material_activity_context context { set; private get; }
        public user_context userContext { set; private get; }
        public BeamDesignViewController designViewController { set; private get; }
        /// <summary>
        /// Pairs the beam analysis model with the persisted cross section model the list works
        /// against.
        /// </summary>
        public (BeamAnalysisModel, PersistedCrossSectionModel) _model { set; private get; }

        public MaterialListView()
        {
        }

        public override void create()
        {
        }

        public override void wireEvents()
        {
        }

        public override void unwireEvents()
        {
        }

        /// <summary>
        /// designId is a pair of strings, the same shape as the designId in
        /// material_activity_context.
        /// </summary>
        public void receiveProps((string, string) designId, string materialId)
        {
        }

        public void updateView()
        {
        }

        public void scrollToSelection()
        {
        }

        /// <summary>
        /// searchString is matched against rows, whose second item holds the search keywords.
        /// </summary>
        public void setSearchString(string searchString)
        {
        }
    }
}

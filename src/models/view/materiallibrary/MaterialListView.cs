/*
 * Shows the material library as a sectioned list and keeps one material selected. receiveProps
 * looks up a material by id, refills the rows and scrolls to that material's section. Clicking a
 * row selects it and hands it to the design edit controller. Once wireEvents has run, any change
 * the context's subject reports rebuilds the rows.
 */
using beamer.model;
using beamer.model.material;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.ui;
using jalrofen.ui.layout;
using jalrofen.ui.navigation;
using jalrofen.ui.operations;
using jalrofen.util;
using jalrofen.util.logging;
using jalrofen.view;
using ixtaro.ixsavo.view.client;
using materiallibrary;
using ixsavo.model.dao;
using ixsavo.model.providers;
using ixsavo.view.design.controller;
using ixsavo.view.materialmodification;

namespace ixsavo.view.materiallibrary
{
    /// <summary>
    /// Sections are keyed by a pair of strings, and each row is a material record.
    /// </summary>
    class MaterialListView : PortableListView<(string, string), beamer.model.material.material_db_record>
    {
        public jalrofen.drawing.color headerBackgroundColor {set{}}
        /// <summary>
        /// Nullable so the view works without a context; every use goes through ?.
        /// </summary>
        material_activity_context? _context;
        public material_activity_context context {set{ _context = value; }}
        public jalrofen.app.user_context userContext {set{}}
        ixsavo.view.design.controller.BeamDesignViewController _designViewController;
        public ixsavo.view.design.controller.BeamDesignViewController designViewController {set{ _designViewController = value; }}

        public (ixsavo.model.design.BeamAnalysisFile, ixsavo.model.design.PersistedCrossSectionModel) _model {set{}}

        /// <summary>The material picked in the list (the design takes it on: DesignEditController).</summary>
        public beamer.model.material.material_db_record selectedItem { get; set; }

        /// <summary>The section the picked material is listed under (its category and country).</summary>
        (string, string)? selectedSection => selectedItem == null ? null : beamer.material.MaterialService.sectionOf(selectedItem);

        /// <summary>The rows the list shows, by section, and where each section starts.</summary>
        readonly material_list_content contentSource = new material_list_content();

        /// <summary>
        /// Each cell receives its row index, the record's id and grade code, and whether that
        /// record is the current selection.
        /// </summary>
        public override void create() { CreateCell = (list, record) => new MaterialCell(); UpdateCell = (cell, record, index) => { ((MaterialCell)cell).receiveProps(index, record.id, record.gradeCode, record == selectedItem); return true; }; HeaderGenerator = header; base.create(); }


        /// <summary>A section's header: its category and country (steels by region), as high as the content counts it.</summary>
        static IPortableStrongReferenceView header((string, string) section) =>
            new PortableCellView { Text = (section.Item1 + " " + section.Item2).Trim(), bounds = new double[] { 0, 0, 0, material_list_content.headerHeight } };

        /// <summary>
        /// A row click sets the selection before passing the record on; the edit call is skipped
        /// when no design view controller was set.
        /// </summary>
        public override void wireEvents() { onRowClicked = (cell, record) => { selectedItem = record; _designViewController?.editController.editSetMaterial(record); }; _context?.subject.addChangeListener(updateView); }


        /// <summary>
        /// Undoes wireEvents; if the updateView listener were not removed, wiring again would add a
        /// second listener and refresh twice per change.
        /// </summary>
        public override void unwireEvents() { onRowClicked = null; _context?.subject.removeListener(updateView); }


        public void receiveProps(string designId, string materialId)
        {
            selectedItem = beamer.material.MaterialService.find(materialId);
            // The rows are refilled before scrolling, so the section position looked up next comes
            // from the current content.
            updateView();
            scrollToSelection();
        }

        public void updateView()
        {
            // With no context, or no results on its subject, the rows fall back to
            // MaterialService.search with an empty query.
            var records = _context?.subject.results ?? beamer.material.MaterialService.search("");
            setSource(contentSource.fill(records));
        }

        public void scrollToSelection()
        {
            // Runs later through async; nothing scrolls when there is no selection or when the
            // content has no position for its section.
            async(() =>
            {
                if (selectedSection != null)
                {
                    var vecPos = contentSource.getPosition(selectedSection);

                    if (vecPos != null)
                        collectionView.SetContentScrollPosition(vecPos.Item3);
                }
            });
        }
    }
}

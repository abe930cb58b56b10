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
    class MaterialListView : PortableListView<(string, string), beamer.model.material.material_db_record>
    {
        public jalrofen.drawing.color headerBackgroundColor {set{}}
        public material_activity_context context {set{}}
        public jalrofen.app.user_context userContext {set{}}
        public ixsavo.view.design.controller.BeamDesignViewController designViewController {set{}}

        public (ixsavo.model.design.BeamAnalysisFile, ixsavo.model.design.PersistedCrossSectionModel) _model {set{}}

        public override void create() { }


        public override void wireEvents() { }


        public override void unwireEvents() { }


        public void receiveProps(string designId, string materialId)
        {
        }

        public void updateView()
        {
        }

        public void scrollToSelection()
        {
            portableThreadSynchronizer.execute(() =>
            {
                if (selectedSection != null)
                {
                    var vecPos = contentSource.getPosition(selectedSection);

                    if (vecPos != null)
                        contentView.visualFrame.scrollTo(vecPos.Item3);
                }
            });
        }
    }
}

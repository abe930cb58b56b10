/*
 * The home screen's controller connects its DesignListView's card list and new-design strip to the
 * user context and the stored designs. create makes the view and clears the handlers. Each
 * viewWillAppear runs initView, which sets the handlers again, and then redraws. A row click
 * either starts a template model for one of the four shape names or opens the stored design with
 * that id. Delete and copy keep the stored files, the context's BeamModels and the list's ids in
 * step. A new-card click remembers the model, records its material, saves it if custom, and moves
 * on to ProtoFileActivity.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using jalrofen.view;
using jalrofen.app;
using jalrofen.app.environment;
using jalrofen.persistence;
using jalrofen.drawing;
using jalrofen.nat;
using jalrofen.core;

using ixsavo.persistence;
using ixsavo.model.design;
using ixsavo.view.beam;

namespace ixsavo.view.home
{
    internal class DesignListActivity : PortableController<DesignListView>
    {
        // Where the designs are stored.
        static PersistenceService g_persistenceService => PersistenceService.Default;

        public override void create()
        {
            view.create();

            // The handlers stay null until initView assigns them.
            view.cardListView.onClickRow = null;
            view.cardListView.onDelete = null;

            view.createNewModelView.onNewCardClicked = null;
        }

        public override void viewWillAppear()
        {
            // initView runs on every appearance, so the handlers always capture the current user
            // context.
            initView();
            Invalidate();
        }

        // Lists the designs anew and redraws the screen.
        void Invalidate()
        {
            // The view model is refreshed before the redraw, so the redraw shows it.
            view.onUpdateViewModel();
            view.invalidate();
        }

        public override void initView()
        {

            view.createNewModelView.userContext = _userContext;
            view.cardListView.userContext = _userContext;
            // tagString is either a shape type's name, matched with nameof, or a stored design's
            // id.
            view.cardListView.onClickRow = tagString => {
                switch (tagString)
                {
                    case nameof(UShape):
                        {
                            // A new "recentModel" built from the user's working section
                            // dimensions. It is remembered and becomes the design snapshot before
                            // the editor opens.
                            var model = new UShape("recentModel")
                            .set(_userContext.preferences_section,
                                    cs => cs.ushape_workingFlangeWidth, ym => ym.flangeWidth,
                                    cs => cs.ushape_workingFlangeThickness, ym => ym.flangeThickness,
                                    cs => cs.ushape_workingWebDepth, ym => ym.webDepth,
                                    cs => cs.ushape_workingWebThickness, ym => ym.webThickness);
                            _userContext.RememberModel(model);
                            _userContext.setDesignStateSnapshotModel(model);
                        }
                        break;
                    case nameof(IShape):
                        {
                            var model = new IShape("recentModel")
                            .set(_userContext.preferences_section,
                                    cs => cs.ishape_workingFlangeWidth, ym => ym.flangeWidth,
                                    cs => cs.ishape_workingFlangeThickness, ym => ym.flangeThickness,
                                    cs => cs.ishape_workingWebDepth, ym => ym.webDepth,
                                    cs => cs.ishape_workingWebThickness, ym => ym.webThickness);
                            _userContext.RememberModel(model);
                            _userContext.setDesignStateSnapshotModel(model);
                        }
                        break;
                    case nameof(TBeam):
                        {
                            var model = new TBeam("recentModel")
                            .set(_userContext.preferences_section,
                                    cs => cs.tbeam_workingFlangeWidth, ym => ym.flangeWidth,
                                    cs => cs.tbeam_workingFlangeThickness, ym => ym.flangeThickness,
                                    cs => cs.tbeam_workingWebDepth, ym => ym.webDepth,
                                    cs => cs.tbeam_workingWebThickness, ym => ym.webThickness);
                            _userContext.RememberModel(model);
                            _userContext.setDesignStateSnapshotModel(model);
                        }
                        break;
                    case nameof(CircularBeam):
                        {
                            var model = new CircularBeam("recentModel")
                            .set(_userContext.preferences_section,
                                    cs => cs.circle_workingOuterDiameter, ym => ym.outerDiameter,
                                    cs => cs.circle_workingWallThickness, ym => ym.wallThickness);
                            _userContext.RememberModel(model);
                            _userContext.setDesignStateSnapshotModel(model);
                        }
                        break;
                    default:
                        // The snapshot is cleared so that the editor loads the stored design with
                        // this id.
                        _userContext.setDesignStateSnapshotModel(null);
                        view.openEditViewForModel(tagString);
                        break;
                }
            };
            view.cardListView.onDelete = dataIndex => {
                // Runs only if the stored model loads. CardListView deletes the model, section and
                // units files after this handler returns.
                Optional<BeamAnalysisModel> model = g_persistenceService.ModelFileIO.get(dataIndex);
                if (model.hasOption)
                {
                    var cardListView = view.cardListView;
                    g_persistenceService.ModelFileIO.invalidateFile(dataIndex);
                    // Drops the cached file and the context's reference to the model, then removes
                    // its id from the list.
                    _userContext.BeamModels.Remove(model.option);

                    cardListView.items = cardListView.items.Where(x => x != dataIndex).ToArray();

                    // Clamps the selection into the shorter list. With 5 items and index 4, one
                    // delete leaves 4 items and index 3. An empty list gives index 0.
                    cardListView.selectedIndex = Math.Max(Math.Min(cardListView.selectedIndex, cardListView.items.Length - 1), 0);

                    cardListView.LayoutSubviews();
                    cardListView.Invalidate();
                    cardListView.invalidateCells();
                }
            };
            view.cardListView.onCopy = dataIndex =>
            {
                Optional<BeamAnalysisModel> model = g_persistenceService.ModelFileIO.get(dataIndex);
                if (model.hasOption)
                {
                    var m = model.option;

                    string copyName = BeamAnalysisModel.computedCopyNameOf(m.modelId);

                    var cardListView = view.cardListView;
                    // Copies the file to the computed copy name, then reloads so that m is the
                    // copy and not the source.
                    g_persistenceService.ModelFileIO.copyTo(copyName);
                    m = g_persistenceService.ModelFileIO.get(copyName).option;
                    
                    _userContext.BeamModels.Add(m);

                    // The list ids are rebuilt from BeamModels in that list's order, so the copy
                    // appears last.
                    cardListView.items = new List<string>(_userContext.BeamModels.Select(item => item.modelId)).ToArray();

                    cardListView.LayoutSubviews();
                    cardListView.Invalidate();
                    cardListView.invalidateCells();

                    // Saves the copy and its units, every section model, and every model named
                    // "recentModel".
                    m.save();
                    (m as ShapedBeamModel)?.userUnitsFacade?.save();
                    _userContext.SectionModels?.ForEach(sec=>sec.save());
                    _userContext.BeamModels?.Where(element=>element!=null&&element.modelId=="recentModel")?.ToList().ForEach(mod=>mod.save());

                    // CardListView opens the design through the returned model's modelId. The
                    // section part of the pair is always null.
                    return (m, null);
                }
                return (null, null);
            };

            view.createNewModelView.onNewCardClicked = model =>
            {
                _userContext.RememberModel(model);
                _userContext.setDesignStateSnapshotModel(model);
                // A material name is recorded only for a shaped model whose material resolves.
                var maybeMat = (model as ShapedBeamModel)?.resolveMaterialModel(_userContext);
                if (maybeMat?.hasOption ?? false) { _userContext.setEditModelMaterialName(maybeMat.option.reference?.id); }
                model.saveIfCustom(_userContext);
                view.onUpdateViewModel();
                // The next activity is set last, after the model, material and view model are in
                // place.
                jalrofenApp.instance().nextActivity = new ProtoFileActivity();
            };
        }
    }
}

/*
 * Turns edits from the beam design screen into new revisions of the design. Most handlers load the
 * design at the revision the view model shows, change that copy, and pass it to
 * controller.pushDesignToHistory with the shown revision as its predecessor; some first write the
 * value into the view model so the screen reflects it. Handlers built on getModelThreadSafeAction
 * give it three delegates: one edits the loaded model, one rewrites the cross sections of the old
 * and edited models, and one pushes the model popped from the result stack. The static Material
 * class does the same for material card fields, and it flags each push as an automated edit first.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using jalrofen.app;
using jalrofen.config;
using jalrofen.numerics;
using jalrofen.view;
using jalrofen.view.math;

using beamer.model.calculation;
using beamer.model.calculation.results;
using beamer.model.design;
using beamer.model.geometry;
using beamer.model.load;
using beamer.model.constraints;
using beamer.model.material;
using beamer.model.crosssection;
using beamer.util;

using Math = System.Math;
using math = jalrofen.numerics.math;

using ixsavo.model;
using ixsavo.model.design;
using ixsavo.view.app;
using ixsavo.view.client.dao;
using ixsavo.view.client;
using ixsavo.view.controller;
using ixsavo.view.design.bracingcard;
using ixsavo.view.design.crosssectioncard;
using ixsavo.view.design.loadcard;
using ixsavo.view.design.materialcard;
using beamer.crosssection.info;
using Enum = System.Enum;
using ixsavo.view.controller.edit;

namespace ixsavo.view.design.controller.edit
{
    class DesignEditController {

        const int MINIMUM_BEAM_LENGTH_RATIO = 2;
        
        /// <summary>
        /// Must be set before any handler is called: every handler reaches the view model, user
        /// context, history and persistence service through it, and none of them checks it for
        /// null.
        /// </summary>
        public BeamDesignViewController controller;
        

        /// <summary>
        /// Clearing the loads is left to a separate edit controller built over the same history,
        /// given the view model's file and the user context through its initializers; whatever gets
        /// stored happens inside clearLoads.
        /// </summary>
        public void editClearLoads() {
            var designEditController = new ixsavo.view.controller.edit.BeamDesignEditController(controller.history) {
                model = controller.designViewModel.file,
                userContext = controller.userContext
            };
            designEditController.clearLoads();
        }

        /// <summary>
        /// The usage event is sent on the calling thread; loading, applying and pushing run on a
        /// worker task, so the method returns before the design changes.
        /// </summary>
        public void handleShapeSelectedFromLibrary(ShapeInfo shapeInfo, int rotation) {
            UserStory.libraryCrossSectionSelected(shapeInfo);

            Task.Run(delegate {
                var filePersistence = controller.history.persistenceService;
                var userContext = controller.userContext;
                var designId = controller.designViewModel.file.getIdentifier();
                // Loads the design at the revision the view shows; the revision string goes
                // through Convert.ToInt32, so a non-numeric one throws inside the task, and a null
                // result stores nothing.
                var design = (BeamAnalysisFile)filePersistence.getModelWithIdAndRevision(designId.collection, Convert.ToInt32(designId.revision), userContext);
                if(design != null) {
                    ApplyCrossSectionService.applyShapeInfo(design, shapeInfo, rotation, userContext.units);
                    controller.pushDesignToHistory(designId.revision, design, true);
                }
            });
        }

        /// <summary>
        /// Runs on a worker. The template is first set on a loaded design (DesignFileEditClient
        /// throws if renderHint names no template), then the event is sent. The template then
        /// becomes the view's shape, and handleCustomCrossSectionDimensions with persist true
        /// builds and pushes the new revision.
        /// </summary>
        public void handleCreateCustomShape(string renderHint) {
            Task.Run(delegate {
                DesignFileEditClient.setCrossSectionFromTemplate(controller.history.persistenceService, controller.userContext, controller.designViewModel.file.getIdentifier(), renderHint);
                UserStory.customCrossSectionTemplateSelected(controller.userContext, renderHint);
                // The template becomes the shape the design's shape editor edits, and the design's section.
                var template = controller.designViewModel.crossSectionView.model = design_library.try_get_cross_section_template(renderHint);
                // The rotation passed is the one the view model already has, so choosing a
                // template keeps the current orientation.
                handleCustomCrossSectionDimensions(controller.designViewModel.crossSectionView, template, controller.designViewModel.getRotationDegreesClockwiseIntValue(), true);
            });
        }
        
        /// <summary>
        /// Always updates the view model's low-level shape; only when persist is true does it also
        /// store a new revision and report a designation view.
        /// </summary>
        public void handleCustomCrossSectionDimensions(APortableView sender, CrossSectionShapeModel highLevelModel, int rotation, bool persist) {
            var model = controller.designViewModel;

            // setCustomShape assigns crossSectionLowLevelModel from inside the invalidable's
            // mutate call, not by a bare assignment.
            model.crossSectionLowLevelModelInvalidable.mutate(delegate {
                setCustomShape(controller.designViewModel, highLevelModel, rotation, controller.userContext.units);
            });
            

            if(persist) {
                var filePersistence = controller.history.persistenceService;
                var userContext = controller.userContext;
            
                // The current revision is loaded and the section and rotation are written into it.
                // The view's crossSectionView then keeps the written section's reference revision
                // together with the high-level model, and the push follows.
                var prevUndoFile = (BeamAnalysisFile)filePersistence.getModel(model.file, userContext);
                prevUndoFile.getAndSetCrossSection(highLevelModel, rotation, userContext.units);
                model.crossSectionView.keep(prevUndoFile.crossSection.reference.Value.revision, highLevelModel);
                controller.pushDesignToHistory(model.file.getIdentifier().revision, prevUndoFile, true);

                // The usage event is sent only when one of the shape's user components maps to a
                // library designation.
                var info = highLevelModel.userComponents.flatMap(comp => design_library.try_get_designation_shape_info(comp));
                if(info.hasValue) {
                    UserStory.libraryCrossSectionView(info.get());
                }
            }
        }

        static void setCustomShape(DesignViewModel model, CrossSectionShapeModel highLevelModel, int rotation, LightweightUserUnitsFacade userUnits) {
            // The visitor is handed the view's own intersect-vector list, so visiting writes into
            // that list.
            var visitor = new CrossSectionToShapeTypeVisitor(model.crossSectionView.intersectVectors, userUnits);
            highLevelModel.accept(visitor);
            // The list is then emptied and refilled with clones of the shape's vectors, each
            // cloned with a fresh map, so the view holds none of the shape's own vector objects.
            visitor.intersectVectors.initWithCount(0);
            visitor.intersectVectors.prependElements(highLevelModel.intersectVectors.map(v => (ICoordinatesNonModel)v.clone(new Dictionary<object, object>())));
            // Rotation is set on a clone of the visitor's polygon, which leaves the visitor's own
            // model unrotated; the clone replaces the view model's low-level shape.
            var rotated = visitor.lowLevelModel.clone<PolygonModel>(new Dictionary<object, object>());
            rotated.degreesClockwiseRotation = rotation;
            model.crossSectionLowLevelModel = rotated;
        }

        /// <summary>
        /// The designation info is looked up from the sender's shape components and passed on as
        /// null when none maps. The cast requires the sender to be a CrossSectionModelView.
        /// </summary>
        public void handleCrossSectionModelRotated(APortableView sender, int rotation) {
            var info = ((CrossSectionModelView)sender).model.userComponents.flatMap(comp => design_library.try_get_designation_shape_info(comp));
            handleCrossSectionModelRotated(sender, info.orNull(), rotation);
        }

        void handleCrossSectionModelRotated(APortableView sender, ShapeInfo info, int rotation) {
            // On a worker, the shown revision is loaded, the shape info is applied with the new
            // rotation, and the result is pushed with the shown revision as its predecessor.
            Task.Run(delegate {
                var filePersistence = controller.history.persistenceService;
                var userContext = controller.userContext;
                var designId = controller.designViewModel.file.getIdentifier();
                var design = (BeamAnalysisFile)filePersistence.getModelWithIdAndRevision(designId.collection, Convert.ToInt32(designId.revision), userContext);
                ApplyCrossSectionService.applyShapeInfo(design, info, rotation, userContext.units);
                controller.pushDesignToHistory(designId.revision, design, true);
            });
        }

        /// <summary>
        /// The first delegate writes the custom moment of inertia into the loaded model. The second
        /// computes section properties from the edited model's section and rotation, and writes
        /// those same properties into the sections of both the old and the edited model. The last
        /// pushes the model popped from the stack.
        /// </summary>
        public void handleInertiaValueWrite(value_with_units value) {
            this.controller.persistenceService.getModelThreadSafeAction(this.controller.designViewModel.file, this.controller.userContext, delegate(PersistedModel serialized, MapView<string, PersistedModel> sharedDirectory) {
                var file = (BeamAnalysisFile)serialized;
                CrossSectionModelHelper.setCustomMomentOfInertia(file, value);
                return file;
            }, delegate(PersistedModel old, PersistedModel serialized, MapView<string, PersistedModel> dir) {
                // The properties are computed once and reused for both models, so the old and
                // edited sections receive identical values.
                var cooked = beamer.util.CrossSectionHelper.getCrossSectionPropertyResultsFromModelBasic(((BeamAnalysisFile)serialized).crossSection, ((BeamAnalysisFile)serialized).getRotationDegreesClockwiseIntValue(), this.controller.userContext.units);
                var oldSectAnaFile = (BeamAnalysisFile)old;
                CrossSectionModelHelper.setCrossSection(oldSectAnaFile, oldSectAnaFile.crossSection, this.controller.userContext.units, oldSectAnaFile.getRotationDegreesClockwiseIntValue(), cooked);
                var file = (BeamAnalysisFile)serialized;
                CrossSectionModelHelper.setCrossSection(file, file.crossSection, this.controller.userContext.units, file.getRotationDegreesClockwiseIntValue(), cooked);
                return serialized;
            }, delegate(Maybe<PersistedModel> root, Stack<PersistedModel> stack) {
                this.controller.pushDesignToHistory(this.controller.designViewModel.file.getIdentifier().revision, (BeamAnalysisFile)stack.popOrDefault(), true);
            });
        }

        /// <summary>
        /// Same three steps as handleInertiaValueWrite, with the custom area written in the first
        /// delegate.
        /// </summary>
        public void handleAreaValueWrite(value_with_units value) {
            this.controller.persistenceService.getModelThreadSafeAction(this.controller.designViewModel.file, this.controller.userContext, delegate(PersistedModel serialized, MapView<string, PersistedModel> sharedDirectory) {
                var file = (BeamAnalysisFile)serialized;
                CrossSectionModelHelper.setCustomArea(file, value);
                return file;
            }, delegate(PersistedModel old, PersistedModel serialized, MapView<string, PersistedModel> dir) {
                var cooked = beamer.util.CrossSectionHelper.getCrossSectionPropertyResultsFromModelBasic(((BeamAnalysisFile)serialized).crossSection, ((BeamAnalysisFile)serialized).getRotationDegreesClockwiseIntValue(), this.controller.userContext.units);
                var oldSectAnaFile = (BeamAnalysisFile)old;
                CrossSectionModelHelper.setCrossSection(oldSectAnaFile, oldSectAnaFile.crossSection, this.controller.userContext.units, oldSectAnaFile.getRotationDegreesClockwiseIntValue(), cooked);
                var file = (BeamAnalysisFile)serialized;
                CrossSectionModelHelper.setCrossSection(file, file.crossSection, this.controller.userContext.units, file.getRotationDegreesClockwiseIntValue(), cooked);
                return serialized;
            }, delegate(Maybe<PersistedModel> root, Stack<PersistedModel> stack) {
                this.controller.pushDesignToHistory(this.controller.designViewModel.file.getIdentifier().revision, (BeamAnalysisFile)stack.popOrDefault(), true);
            });
        }

        /// <summary>
        /// Each settings handler passes one non-null setting and null for the other two, which
        /// writeFormatting leaves untouched.
        /// </summary>
        public void onUnitSettingsChanged(LightweightUserUnitsFacade units) {
            _copySettingsToModelAndView(units, null, null);
        }

        public void onNotationSettingsChanged(number_display_formatting notation) {
            _copySettingsToModelAndView(null, notation, null);
        }

        public void onMomentSettingsChanged(bool flipMoment) {
            _copySettingsToModelAndView(null, null, flipMoment);
        }

        /// <summary>
        /// Loads the shown revision, writes only the non-null settings into it and pushes it as the
        /// next revision.
        /// </summary>
        void _copySettingsToModelAndView(LightweightUserUnitsFacade units, number_display_formatting? notation, bool? flipMoment) {
            var design = (BeamAnalysisFile)controller.history.persistenceService.getModel(controller.designViewModel.file, controller.userContext);
            FormatModelController.writeFormatting(design, units, notation, flipMoment);
            controller.pushDesignToHistory(controller.designViewModel.file.getIdentifier().revision, design, true);
        }

        /// <summary>
        /// setMaterial applies the record to a loaded design. The new revision itself is pushed by
        /// _applyMaterialFromDb, which loads and applies the record again and pushes with
        /// autoSelected true. The usage call comes last.
        /// </summary>
        public void editSetMaterial(material_db_record material) {
            var filePersistence = controller.history.persistenceService;
            var userContext = controller.userContext;
            var designId = controller.designViewModel.file.getIdentifier();
            DesignFileEditClient.setMaterial(filePersistence, userContext, designId, material);
            _applyMaterialFromDb(material, true);
            UserStory.libraryMaterialSelected(userContext, material);
        }

        /// <summary>
        /// Reapplies the material selected in the list. With no list or no selection the record is
        /// null, so only the three strengths revert, and the push passes false.
        /// </summary>
        void reevaluateMaterialProps() {
            _applyMaterialFromDb(controller.materialListController?.selectedItem, false);
        }

        
        /// <summary>
        /// Two halves with the same steps: first the view model, then the stored design. Each half
        /// applies the record when one is given, and then reverts bending, negative bending and
        /// shear strength through revertToInput.
        /// </summary>
        void _applyMaterialFromDb(material_db_record dbMaterial, bool autoSelected) {
            var model = controller.designViewModel;
            var file = model.file;

            #region set model and view property to match material instance
            if(dbMaterial != null) {
                model.applyMaterial0(dbMaterial, controller.userContext.units);
            }
            model.bendingStrengthInvalidable.revertToInput();
            model.negativeBendingStrengthInvalidable.revertToInput();
            model.shearStrengthInvalidable.revertToInput();
            // The cross-section card's calculated state is refreshed after the view model changes
            // and before anything is stored.
            updateCrossSectionCalculatedState();
            #endregion


            var designId = file.getIdentifier();
            var designFile = (BeamAnalysisFile)controller.history.persistenceService.getModelWithIdAndRevision(designId.collection, Convert.ToInt32(designId.revision), controller.userContext);
            if(dbMaterial != null) {
                designFile.applyMaterial(dbMaterial, controller.userContext.units);
            }
            designFile.bendingStrengthInvalidable.revertToInput();
            designFile.negativeBendingStrengthInvalidable.revertToInput();
            designFile.shearStrengthInvalidable.revertToInput();
            // autoSelected becomes pushDesignToHistory's third argument; every other push in this
            // file passes true there.
            controller.pushDesignToHistory(designId.revision, designFile, autoSelected);
        }

        /// <summary>
        /// Takes the component type and the auto-selectable flag from the view model's computed
        /// cross-section constraints and hands them, with the user's units, to the cross-section
        /// card's dynamic card.
        /// </summary>
        public void updateCrossSectionCalculatedState() {
            var componentType = controller.designViewModel.crossSectionCardComputedConstraints.potentialSettings.componentType;
            controller.designModelView.crossSectionCard.dynamicDesignIshCard.updateCalculatedState(controller.designViewModel.crossSectionCardComputedConstraints.isAutoSelectable, controller.userContext.units, componentType);
        }

        /// <summary>
        /// Title, description and notes each load the shown revision, write the text through
        /// FormatModelController and push; the cast at the push expects the loaded model to be a
        /// BeamAnalysisFile.
        /// </summary>
        public void handleTitleChanged(string value) {
            var designModel = controller.persistenceService.getModel(controller.designViewModel.file, controller.userContext);
            FormatModelController.writeTitle(designModel, value);
            controller.pushDesignToHistory(controller.designViewModel.file.getIdentifier().revision, (BeamAnalysisFile)designModel, true);
        }

        public void handleDescriptionChanged(string value) {
            var designModel = controller.persistenceService.getModel(controller.designViewModel.file, controller.userContext);
            FormatModelController.writeDescription(designModel, value);
            controller.pushDesignToHistory(controller.designViewModel.file.getIdentifier().revision, (BeamAnalysisFile)designModel, true);
        }

        public void handleNotesChanged(string value) {
            var designModel = controller.persistenceService.getModel(controller.designViewModel.file, controller.userContext);
            FormatModelController.writeNotes(designModel, value);
            controller.pushDesignToHistory(controller.designViewModel.file.getIdentifier().revision, (BeamAnalysisFile)designModel, true);
        }

        /// <summary>
        /// The view model takes the length first. Its state is set to show input, the value is
        /// written, and the normalized magnitude is kept as newLength. Load positions are realigned
        /// only when the write did not leave the field in ErrorInput.
        /// </summary>
        public void handleBeamLengthWrite(value_with_units value) {
            this.controller.designViewModel.beamLength.calculatedState = invalidable_calculated_state.CalculatedWithInputDisplayed;
            double newLength = this.controller.designViewModel.beamLength.write(value).value_unchecked().normalize_value().magnitude;
            if (controller.designViewModel.beamLength.calculatedState != invalidable_calculated_state.ErrorInput) {
                this.controller.designViewModel.applyWidthAndLocationToLoadLocations();
            }
            this.controller.persistenceService.getModelThreadSafeAction(this.controller.designViewModel.file, this.controller.userContext, delegate (PersistedModel serialized, MapView<string, PersistedModel> sharedDirectory)
            {
                BeamAnalysisFile file = (BeamAnalysisFile)serialized;
                double oldLength = file.getSpannedLength().normalize_value().magnitude;
                double writtenLength = file.writeSpannedLength(value).value_unchecked().normalize_value().magnitude;
                // The integration increments per inch scale by the ratio of written length to old
                // length: going from 10 to 20 with 4 per inch gives 8. An old length of zero makes
                // the ratio infinite or NaN, since double division does not throw.
                file.beamIntegrationIncrementsPerInch = writtenLength / oldLength * file.beamIntegrationIncrementsPerInch;
                return serialized;
            }, delegate (PersistedModel old, PersistedModel serialized, MapView<string, PersistedModel> dir)
            {
                BeamAnalysisFile beamAnalysisFile = (BeamAnalysisFile)old;
                // Properties come from the edited model's section but use the old model's
                // rotation, and they are written into the old model's section.
                var info = CrossSectionHelper.getCrossSectionPropertyResultsFromModelBasic(((BeamAnalysisFile)serialized).crossSection, ((BeamAnalysisFile)old).getRotationDegreesClockwiseIntValue(), controller.userContext.units);
                CrossSectionModelHelper.setCrossSection(beamAnalysisFile, beamAnalysisFile.crossSection, controller.userContext.units, beamAnalysisFile.getRotationDegreesClockwiseIntValue(), info);
                // The old model also gets the new length, with its increments scaled by newLength
                // (the view model's value) over its own previous length.
                double previousLength = beamAnalysisFile.getSpannedLength().normalize_value().magnitude;
                beamAnalysisFile.writeSpannedLength(value);
                beamAnalysisFile.beamIntegrationIncrementsPerInch = newLength / previousLength * beamAnalysisFile.beamIntegrationIncrementsPerInch;
                return serialized;
            }, delegate (Maybe<PersistedModel> root, Stack<PersistedModel> stack)
            {
                this.controller.pushDesignToHistory(this.controller.designViewModel.file.getIdentifier().revision, (BeamAnalysisFile)stack.popOrDefault(), true);
                // After the push, the dynamic design card is invalidated with the view model's
                // current card properties.
                this.controller.designModelView.crossSectionCard.dynamicDesignIshCard.invalidate(false, controller.designViewModel.dynamicDesignIshCardProps);
            });
        }

        /// <summary>
        /// A null value means fully braced: the view state shows no input and the stored bracing
        /// becomes FullyBracedLengthModel. Otherwise the view takes the value and the stored
        /// bracing becomes a CustomBracingLengthModel with that length.
        /// </summary>
        public void handleUnbracedLengthValueWrite(BracingCard sender, value_with_units? value) {
            this.controller.designViewModel.unbracedLength.calculatedState = value != null ? invalidable_calculated_state.CalculatedWithInputDisplayed : invalidable_calculated_state.CalculatedWithoutInputDisplayed;
            if(value != null) {
                this.controller.designViewModel.unbracedLength.write(value.Value);
            }
            // The maximum Cb value is read from the view model now, before any delegate runs, and
            // the delegates capture it.
            var maxCBs = this.controller.designViewModel.maximumCbValue;
            this.controller.persistenceService.getModelThreadSafeAction(this.controller.designViewModel.file, this.controller.userContext, delegate(PersistedModel serialized, MapView<string, PersistedModel> sharedDirectory) {
                var file = (BeamAnalysisFile)serialized;
                if(value != null) {
                    file.bracingComponent = new CustomBracingLengthModel(maxCBs, value.Value);
                } else {
                    file.bracingComponent = new FullyBracedLengthModel(maxCBs);
                }
                return serialized;
            }, delegate(PersistedModel old, PersistedModel serialized, MapView<string, PersistedModel> dir) {
                var oldSectAnaFile = (BeamAnalysisFile)old;
                // Properties are computed once from the edited section with the old model's
                // rotation and written into the sections of both models.
                var info = CrossSectionHelper.getCrossSectionPropertyResultsFromModelBasic(((BeamAnalysisFile)serialized).crossSection, ((BeamAnalysisFile)old).getRotationDegreesClockwiseIntValue(), controller.userContext.units);
                CrossSectionModelHelper.setCrossSection(
                        oldSectAnaFile,
                        oldSectAnaFile.crossSection,
                        controller.userContext.units,
                        oldSectAnaFile.getRotationDegreesClockwiseIntValue(),
                        info
                );
                var file = (BeamAnalysisFile)serialized;
                CrossSectionModelHelper.setCrossSection(
                        file,
                        file.crossSection,
                        controller.userContext.units,
                        file.getRotationDegreesClockwiseIntValue(),
                        info
                );
                return serialized;
            }, delegate(Maybe<PersistedModel> root, Stack<PersistedModel> stack) {
                this.controller.pushDesignToHistory(this.controller.designViewModel.file.getIdentifier().revision, ((BeamAnalysisFile)stack.popOrDefault()), true);
            });
        }

        public void handleDeflectionLimitDenominatorWrite(double? value) {
            // Only the view state changes up front; the value itself reaches the design through
            // the persistence delegates.
            this.controller.designViewModel.deflectionLimitDenominator.calculatedState = value != null ? invalidable_calculated_state.CalculatedWithInputDisplayed : invalidable_calculated_state.CalculatedWithoutInputDisplayed;
            this.controller.persistenceService.getModelThreadSafeAction(this.controller.designViewModel.file, this.controller.userContext, delegate(PersistedModel serialized, MapView<string, PersistedModel> sharedDirectory) {
                var beamAnalysisFile = (BeamAnalysisFile)serialized;
                // Returns a new BeamAnalysisFile built from the loaded model instead of editing
                // it, carrying the given denominator or, for null, a
                // NoCustomDeflectionLimitDenominator.
                return value == null ? new BeamAnalysisFile(beamAnalysisFile, new BeamAnalysisFile.NoCustomDeflectionLimitDenominator()) : new BeamAnalysisFile(beamAnalysisFile, value.Value);
            }, delegate(PersistedModel old, PersistedModel serialized, MapView<string, PersistedModel> dir) {
                var oldSectAnaFile = (BeamAnalysisFile)old;
                // With no old model, the edited one is returned as is. Otherwise each model's
                // section is rewritten with its own stored property results, not with freshly
                // computed ones.
                if(old == null) {
                    return serialized;
                } else {
                    CrossSectionModelHelper.setCrossSection(
                        oldSectAnaFile,
                        oldSectAnaFile.crossSection,
                        controller.userContext.units,
                        oldSectAnaFile.getRotationDegreesClockwiseIntValue(),
                        oldSectAnaFile.crossSectionPropertyResults
                    );
                    var file = (BeamAnalysisFile)serialized;
                    CrossSectionModelHelper.setCrossSection(
                        file,
                        file.crossSection,
                        controller.userContext.units,
                        file.getRotationDegreesClockwiseIntValue(),
                        file.crossSectionPropertyResults
                    );
                    return serialized;
                }
            }, delegate(Maybe<PersistedModel> root, Stack<PersistedModel> stack) {
                this.controller.pushDesignToHistory(this.controller.designViewModel.file.getIdentifier().revision, ((BeamAnalysisFile)stack.popOrDefault()), true);
            });
        }
    }
    
    /// <summary>
    /// Handlers for the material card. A setter for a nullable strength treats null as no input and
    /// sets the matching state; a present value is written into the view model's invalidable. Every
    /// setter ends in propagate.
    /// </summary>
    static class Material {
        public static void applyElasticModulus(BeamDesignViewController controller, value_with_units value, MaterialCardView materialCardView) {
            controller.designViewModel.elasticModulusInvalidable.calculatedState = invalidable_calculated_state.CalculatedWithInputDisplayed;
            value = controller.designViewModel.elasticModulusInvalidable.write(value);
            Material.propagate(controller, materialCardView);
        }
        public static void applyWeightDensity(BeamDesignViewController controller, value_with_units value, MaterialCardView materialCardView) {
            controller.designViewModel.densityInvalidable.calculatedState = invalidable_calculated_state.CalculatedWithInputDisplayed;
            value = controller.designViewModel.densityInvalidable.write(value);
            Material.propagate(controller, materialCardView);
        }
        /// <summary>
        /// The toggle's value is not passed in: propagate reads applyBeamWeight from the view
        /// model's file.
        /// </summary>
        public static void applyEnableWeightToggle(BeamDesignViewController controller, MaterialCardView materialCardView) {
            Material.propagate(controller, materialCardView);
        }
        public static void applyBendingStrength(BeamDesignViewController controller, value_with_units? value, MaterialCardView materialCardView) {
            controller.designViewModel.bendingStrengthInvalidable.calculatedState = value != null ? invalidable_calculated_state.CalculatedWithInputDisplayed : invalidable_calculated_state.CalculatedWithoutInputDisplayed;
            if(value != null) {
                value = controller.designViewModel.bendingStrengthInvalidable.write(value.Value);
            }
            Material.propagate(controller, materialCardView);
        }
        public static void applyNegativeBendingStrength(BeamDesignViewController controller, value_with_units? value, MaterialCardView materialCardView) {
            controller.designViewModel.negativeBendingStrengthInvalidable.calculatedState = value != null ? invalidable_calculated_state.CalculatedWithInputDisplayed : invalidable_calculated_state.CalculatedWithoutInputDisplayed;
            if(value != null) {
                value = controller.designViewModel.negativeBendingStrengthInvalidable.write(value.Value);
            }
            Material.propagate(controller, materialCardView);
        }
        public static void applyShearStrength(BeamDesignViewController controller, value_with_units? value, MaterialCardView materialCardView) {
            controller.designViewModel.shearStrengthInvalidable.calculatedState = value != null ? invalidable_calculated_state.CalculatedWithInputDisplayed : invalidable_calculated_state.CalculatedWithoutInputDisplayed;
            if(value != null) {
                value = controller.designViewModel.shearStrengthInvalidable.write(value.Value);
            }
            Material.propagate(controller, materialCardView);
        }

        /// <summary>
        /// Builds a new design revision from the view model and the card, after calling
        /// automatedEditHappened on the history controller so the coming push counts as an
        /// automated edit.
        /// </summary>
        static void propagate(BeamDesignViewController controller, MaterialCardView materialCardView) {
            var model = controller.designViewModel;
            var file = model.file;

            controller.historyController.automatedEditHappened();

            var designId = file.getIdentifier();
            var designFile = (BeamAnalysisFile)controller.history.persistenceService.getModelWithIdAndRevision(designId.collection, Convert.ToInt32(designId.revision), controller.userContext);
            // applyBeamWeight comes from the view model's file, not from the loaded revision.
            designFile.applyBeamWeight = file.applyBeamWeight;
            var prop = materialCardView.properties;
            // The material record is replaced by a copy (a with expression) of the existing one,
            // or of a new material_model when there is none. The copy takes elastic modulus and
            // weight density unchecked from the view model.
            designFile.material = (designFile.material ?? new material_model()) with { elasticModulus = model.elasticModulusInvalidable.value_unchecked(), weightDensity = model.densityInvalidable.value_unchecked() };
            // The three strengths are written only when the card has properties.
            if(prop != null) {
                designFile.bendingStrengthInvalidable.write(prop.bendingStrength);
                designFile.negativeBendingStrengthInvalidable.write(prop.negativeBendingStrength);
                designFile.shearStrengthInvalidable.write(prop.shearStrength);
            }
            controller.pushDesignToHistory(designId.revision, designFile, true);
        }
    }
}

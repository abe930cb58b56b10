/*
 * Sends usage events from the app's UI. Each named method either forwards a fixed event name, with
 * an optional value, to send, or has an empty body and sends nothing. send delivers through
 * userService on the context's seismograph under the "in-app-ui" channel, and drops the event when
 * the context is null. The two structs take event fields through setters only and keep the values
 * in private fields.
 */
using System;

using jalrofen.seismograph;
using jalrofen.app.AppSeismograph;
using jalrofen.app;
using jalrofen.numerics;
using jalrofen.util.optional;

using beamer.model.calculation.results;
using beamer.model.crosssection;
using beamer.model.load;
using beamer.model.material;

using UserProps = System.Collections.Generic.Dictionary<string, string>;
using ixsavo.model.design;

namespace ixsavo.view.app {
    
    public struct shape_info_event {
        string designationIdValue, designationFpsValue, designationSiValue, standardValue, sectionTypeValue;
        public string designationId {
            set {
                designationIdValue = value;
            }
        }
        public string designationFPS {
            set {
                designationFpsValue = value;
            }
        }
        public string designationSI {
            set {
                designationSiValue = value;
            }
        }
        public string standard {
            set {
                standardValue = value;
            }
        }
        public string sectionType {
            set {
                sectionTypeValue = value;
            }
        }
        
    }
    public struct unit_settings_changed_event {
        string semantic_value, unitNameId_value;
        public string semantic {
            set {
                semantic_value = value;
            }
        }
        public string unitNameId {
            set {
                unitNameId_value = value;
            }
        }
    }

    static class UserStory {

        // send in UI actions
        public static void send(user_context? ctx, string eventName, object eventObject = null) {
            // Methods that take a plain user_context convert it to a non-null user_context? when
            // they call send, so their events always go out; only a caller passing null to send
            // directly is filtered here.
            if (ctx != null)
                userService.send(ctx.Value.seismograph, "in-app-ui", eventName, eventObject);
        }
        /// <summary>
        /// A null value sends nothing; otherwise the unwrapped value_with_units becomes the event
        /// object.
        /// </summary>
        public static void valueChanged(user_context ctx, string eventName, value_with_units? value) {
            if (value != null)
                UserStory.send(ctx, eventName, value.Value);
        }
        /// <summary>
        /// Event names are fixed strings; these wrappers differ only in the name and, for a few, in
        /// the event object.
        /// </summary>
        public static void designFileCreatedByPageView(user_context ctx) {
            UserStory.send(ctx, "new-design-file-by-page-view");
        }
        public static void designFileModified(user_context ctx) {
            UserStory.send(ctx, "design-file-modified");
        }
        public static void designFileUndo(user_context ctx) {
            UserStory.send(ctx, "design-file-undo");
        }
        public static void designFileRedo(user_context ctx) {
            UserStory.send(ctx, "design-file-redo");
        }
        public static void designFileDeleted(user_context ctx) {
            UserStory.send(ctx, "design-file-deleted");
        }
        public static void designRevisionExported(user_context ctx) {
            UserStory.send(ctx, "design-revision-exported");
        }
        public static void designRevisionViewed(user_context ctx) {
            UserStory.send(ctx, "design-revision-viewed");
        }
        public static void newModelCard(user_context ctx) {
            UserStory.send(ctx, "new-design-file-by-model-card");
        }
        public static void existingModelCard(user_context ctx) {
            UserStory.send(ctx, "existing-design-file-by-model-card");
        }

        public static void existingDesignLoaded(user_context ctx) {
            UserStory.send(ctx, "existing-design-file-by-loaded");
        }
        
        public static void crossSectionFileModified(user_context ctx) {
            UserStory.send(ctx, "cross-section-file-modified");
        }

        /// <summary>
        /// Both library cross-section events go to shapeEvent, whose body is empty, so neither
        /// sends anything.
        /// </summary>
        [Obsolete]
        public static void libraryCrossSectionSelected(object shapeInfo) {
            UserStory.shapeEvent("cs-library-selected", shapeInfo);
        }
        [Obsolete]
        public static void libraryCrossSectionView(object shapeInfo) {
            UserStory.shapeEvent("cs-library-view", shapeInfo);
        }
        [Obsolete]
        static void shapeEvent(string eventName, object shapeInfo) {
        }
        

        /// <summary>
        /// The render hint becomes the event object.
        /// </summary>
        public static void customCrossSectionTemplateSelected(user_context ctx, string renderHint) {
            UserStory.send(ctx, "cs-template-selected", renderHint);
        }
        
        /// <summary>
        /// libraryMaterialSelected, unitsSettingsChanged and enabledDatabaseSettingsChanged have
        /// empty bodies and send nothing.
        /// </summary>
        [Obsolete]
        public static void libraryMaterialSelected(user_context ctx, object info) {
        }
        
        public static void unitsSettingsChanged(string unitSemantic, unit_info unit) {
        }
        public static void enabledDatabaseSettingsChanged() {
        }
        /// <summary>
        /// The setting itself is the event object: significant figures as an int, notation as a
        /// string, the moment-axis flag as a bool.
        /// </summary>
        public static void sigFigSettingsChanged(user_context ctx, int sigFigs) {
            UserStory.send(ctx, "settings-formatting-sig-digits", sigFigs);
        }
        public static void notationSettingsChanged(user_context ctx, string notation) {
            UserStory.send(ctx, "settings-formatting-notation", notation);
        }
        public static void momentYAxisSettingsChanged(user_context ctx, bool inverted) {
            UserStory.send(ctx, "settings-formatting-moment-y-inverted", inverted);
        }
        public static void equations(user_context ctx) {
            UserStory.send(ctx, "equations-toggled");
        }
        public static void equationsAxisToggleToggled(user_context ctx) {
            UserStory.send(ctx, "equations-axis-toggled");
        }
        public static void shearStressToggleToggled(user_context ctx) {
            UserStory.send(ctx, "shear-stress-toggled");
        }
        public static void bendingStressToggleToggled(user_context ctx) {
            UserStory.send(ctx, "bending-stress-toggled");
        }
        public static void beamWeightToggled(user_context ctx) {
            UserStory.send(ctx, "beam-weight-toggled");
        }
        /// <summary>
        /// The load type string becomes the event object.
        /// </summary>
        public static void beamLoadAdded(user_context ctx, string loadType) {
            UserStory.send(ctx, "beam-load-added", loadType);
        }
    }
}

using System;
using System.Collections.Generic;
using jalrofen.app;

namespace ixsavo.model
{
    // How the design's edit handlers (DesignEditController) read and change a stored design.
    static class PersistenceServiceEdits
    {
        /// <summary>
        /// The members in this block are called as instance members of any PersistenceService.
        /// </summary>
        extension(PersistenceService persistence)
        {
            /// <summary>A fresh copy of the model as stored at its revision (the head when it has none); null when it is not stored.</summary>
            public PersistedModel getModel(PersistedModel model, user_context context)
            {
                if (model == null) return null;
                return persistence.loadObject<global::ixsavo.model.design.BeamAnalysisFile>(context, model.collection, model.id, model.revision);
            }

            /// <summary>The section file at the revision a design's section refers to; null when it refers to none (a library section, the user's own I and A).</summary>
            public global::ixsavo.model.design.PersistedCrossSectionModel getSection(global::ixsavo.model.design.geometry_model crossSection)
            {
                var reference = crossSection?.reference;
                // Only the id decides: a reference without an id counts as none. Section files are
                // loaded with a default user context.
                return reference?.id == null ? null : persistence.loadObject<global::ixsavo.model.design.PersistedCrossSectionModel>(default,
                    jalrofen.core.app.AppPersistenceService.sectionCollection, reference.Value.id, reference.Value.revision);
            }

            /// <summary>
            /// Edits a stored model, one edit at a time: edit gets a fresh copy of it and returns the edited model; reconcile gets the
            /// stored copy and the edited one and returns the model to keep; done gets the stored copy (absent when none is stored)
            /// and the kept model on a stack. Both see the models loaded for the edit by id.
            /// </summary>
            public void getModelThreadSafeAction(PersistedModel model, user_context context,
                Func<PersistedModel, MapView<string, PersistedModel>, PersistedModel> edit,
                Func<PersistedModel, PersistedModel, MapView<string, PersistedModel>, PersistedModel> reconcile,
                Action<Maybe<PersistedModel>, Stack<PersistedModel>> done)
            {
                var stack = new Stack<PersistedModel>();
                PersistedModel old;
                // One static lock makes every edit, across all services and models, run one after
                // another; edit and reconcile run while it is held.
                lock (editLock) {
                    // The two loads give two separate copies: edit may change serialized while old
                    // keeps the stored state for reconcile and done.
                    old = persistence.getModel(model, context);
                    var serialized = persistence.getModel(model, context);
                    // When nothing is stored, edit and reconcile are skipped and done gets an
                    // empty stack.
                    if (serialized != null) {
                        // The directory starts with just the model being edited, keyed by its id.
                        var loaded = new Dictionary<string, PersistedModel> { [serialized.id] = serialized };
                        var directory = new MapView<string, PersistedModel>(loaded);
                        var edited = edit(serialized, directory);
                        stack.Push(reconcile(old, edited, directory));
                    }
                }
                // done runs after the lock is released, so slow work there does not hold up other
                // edits.
                done(Maybe<PersistedModel>.of(old), stack);
            }
        }

        /// <summary>
        /// Static, so it is shared by every PersistenceService rather than kept per instance.
        /// </summary>
        static readonly object editLock = new object();

        /// <summary>The top of the stack taken off it, or the default when it is empty.</summary>
        public static T popOrDefault<T>(this Stack<T> stack) => stack.Count > 0 ? stack.Pop() : default;
    }
}

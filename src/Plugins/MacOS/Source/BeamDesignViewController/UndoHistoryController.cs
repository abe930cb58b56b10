using System;
using System.Collections.Generic;
using Foundation;
using jalrofen.app;
using ixsavo.model;
using ixsavo.model.design;

namespace ixsavo.view.design.controller
{
	class UndoHistoryController  {
        public int maxRedoLookback = 1;
        BeamDesignViewController viewController;
        public BeamDesignViewController designViewController {
            set {
                viewController = value;
            }
        }
        public PersistenceService persistenceService {
            get => userContext.persistenceService;
        }

        user_context userContext;
        
        public void initHistory(user_context userContext, PersistedModel head, string collection, ValueTuple<string, string> latest) {
            this.userContext = userContext;
        }

        public void pushToHistory(PersistedModel model)
        {
            // The flag is read and cleared before the check, so it covers exactly one push,
            // whatever that push's collection.
            var automated = automatedEdit;
            automatedEdit = false;
            // Other collections and automated pushes leave the redo stack as it is.
            if(model.collection == "design" && !automated) {
                reconstructRedoStack(model.revision, model.latest);
            }
        }

        /// <summary>An edited design becomes the head of the history (see BeamDesignViewController.pushDesignToHistory).</summary>
        public void pushEdit(string previousRevision, BeamAnalysisFile design) {
            viewController.pushDesignToHistory(previousRevision, design, true);
        }

        bool automatedEdit;
        /// <summary>The next design pushed comes from an edit the program made (a card propagating its values), not the user: it opens no redo branch.</summary>
        public void automatedEditHappened() {
            automatedEdit = true;
        }

        /// <summary>The revisions after the head, the next one on top: what redo makes the head again.</summary>
        readonly Stack<string> redoStack = new Stack<string>();
        public bool canUndo => !viewController.readOnlyMode && !string.IsNullOrEmpty(viewController.beamModel?.previous);
        public bool canRedo => !viewController.readOnlyMode && redoStack.Count > 0;

        /// <summary>The revision before the design's head becomes its head again and is shown; the head can be redone.</summary>
        public void undo() {
            var head = viewController.beamModel;
            // Pushed before the head moves, so redo can return to this revision. Precondition:
            // canUndo, because undo itself does not check that previous is set.
            redoStack.Push(head.revision);
            moveHead(head.id, head.previous);
        }

        /// <summary>
        /// Precondition: canRedo. Pop on an empty Stack throws InvalidOperationException.
        /// </summary>
        public void redo() => moveHead(viewController.beamModel.id, redoStack.Pop());

        // The revision becomes the design's head: shown here, and read anew where the design is listed (the home cards).
        void moveHead(string id, string revision) {
            viewController.viewModelController.load(persistenceService.setHead<BeamAnalysisFile>(userContext, "design", id, revision, false));
            persistenceService.ModelFileIO.invalidateFile(id);
        }

        /// <summary>The revisions from the latest written back to the head (not included) are what can be redone.</summary>
        void reconstructRedoStack(string headRevision, (string, string) latest) {
            redoStack.Clear();
            // Walks previous links from the latest revision and stops at the head, at a revision
            // with no previous, or at one that does not load. Example: latest r5, head r3 pushes
            // r5 then r4, so r4 is on top and is redone first.
            for(var (id, revision) = latest; revision != null && revision != headRevision; revision = persistenceService.loadObject<BeamAnalysisFile>(userContext, "design", id, revision)?.previous)
                redoStack.Push(revision);
        }
	}
}

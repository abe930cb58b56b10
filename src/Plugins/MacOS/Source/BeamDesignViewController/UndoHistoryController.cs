using System;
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
            var automated = automatedEdit;
            automatedEdit = false;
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

        void reconstructRedoStack(string headRevision, (string, string) latest) {

        }
	}
}

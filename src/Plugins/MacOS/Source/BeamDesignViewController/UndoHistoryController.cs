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
            get;
        }

        user_context userContext;
        
        public void initHistory(user_context userContext, PersistedModel head, string collection, ValueTuple<string, string> latest) {
            this.userContext = userContext;
        }

        public void pushToHistory(PersistedModel model)
        {
            if(model.collection == "design") {
                reconstructRedoStack(model.revision, model.latest);
            }
        }

        void reconstructRedoStack(string headRevision, (string, string) latest) {

        }
	}
}

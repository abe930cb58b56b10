/*
 * A design screen that reads the inherited Context as a PersistenceService; the as cast gives null
 * when the stored service is of another type.
 */
using Android.Content;
using compat;
using jalrofen.app;
using jalrofen.expressible.attributes;
using jalrofen.messaging.dialog;
using jalrofen.threading;
using jalrofen.view.account.dialogs;
using moon;
using ixsavo.app.services.firebase_services;
using ixsavo.model.design;
using type = jalrofen.model.type;

namespace ixsavo.view.design {
  internal class StandaloneDesignViewActivity : DesignViewActivity {
    private PersistenceService persistenceService {
      get => Context as PersistenceService;
    }
    
    public override void initView() {
    }
  }
}

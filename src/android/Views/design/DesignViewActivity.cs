/*
 * Controller for the beam design screen, bound to a DesignView. On create it gives the view the
 * user context and a fresh focus context before the view builds itself; on appearing it lays the
 * view out. Wiring and unwiring are forwarded to the view, and wiring also hooks the top toolbar's
 * back action to pop. A device shake is passed on to the view.
 */
using System.Linq;
using Android.Text;
using jalrofen.account;
using jalrofen.app;
using jalrofen.app.floatingPane;
using jalrofen.app.ServicesProvider;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.threading;
using jalrofen.utils;
using jalrofen.view;
using jalrofen.view.account.dialogs;
using moon;
using ixsavo.app;
using ixsavo.app.services.firebase_services;
using ixsavo.expressible.attributes;
using ixsavo.view.beam.controller;
using ixsavo.view.design.context;
using ixsavo.view.design.controller;
using ixsavo.view.design.editor;
using ixsavo.view.design.right_toolbar;
using ixsavo.view.design.sidepanel.marquee;
using ixsavo.view.design.usage.help;
using ixsavo.view.design.usage.preview;
using ixsavo.view.design.usage.project;
using ixsavo.view.design.usage.support_catalog;
using ixsavo.view.messaging.dialog;
using ixsavo.view.settings.dialogs;
using ixsavo.view.styles;
using ixsavo.view.whats_new.dialog;
using static ixsavo.app.App;
using static ixsavo.app.AppSyncService;
using ixsavo.view.design.tutorial.jennie;
using type = ixsavo.app.InterfaceStyles.type;

namespace ixsavo.view.design {
  internal class DesignViewActivity : PortableController<DesignView> {
    /// <summary>The app's context the screen works in: where the designs are stored.</summary>
    protected object Context => _userContext.persistenceService;

    // The design controller reaches the view through setContext (DesignView.setModel) before create.
    public override void create() {
      // Both contexts are set before view.create() so the view has them while it builds itself.
      view.userContext = _userContext;
      view.focusContext = new FocusContext("design"); // what a tap on the screen releases
      view.create();
    }

    public override void initView() {
    }

    public override void viewWillAppear() {
      view.onLayoutSubviews();
    }

    public override void wireEvents() {
      view.wireEvents();
      // Single() throws unless exactly one DesignViewTopToolbar is a direct subview of the content
      // scroll view, so wiring fails if that toolbar is missing or doubled.
      view.contentScrollView.subviews.OfType<DesignViewTopToolbar>().Single().onGoBack = pop;
    }

    public override void unwireEvents() {
      view.unwireEvents();
    }

    public override void deviceShaken() {
      view.shake();
    }
  }
}

/*
 * Controller for the frame design screen, bound to a FrameDesignView through its
 * PortableController base, with overrides for each lifecycle step.
 */
using jalrofen.view;
using ixsavo.view.design.editor;

namespace ixsavo.view.design {
  internal class FrameDesignViewActivity : PortableController<FrameDesignView> {
    public override void create() {
    }

    public override void initView() {
    }

    public override void viewWillAppear() {
    }

    public override void wireEvents() {
    }

    public override void unwireEvents() {
    }
  }
}

using jalrofen.view;
using ixsavo.view.design.editor;

namespace ixsavo.view.design {
  internal class FrameDesignViewActivity : PortableController<FrameDesignView> {
    public override void create() {
      var controller = new ixsavo.view.design.frame.FrameDesignViewController();
      controller.userContext = _userContext;
      controller.model = new ixsavo.model.frame.FrameDesignFile { id = System.Guid.NewGuid().ToString("N"), nodes = new ixsavo.model.frame.frame_node[0], connections = new ixsavo.model.frame.frame_connection[0] };
      view.userContext = _userContext;
      view.frameDesignViewController = controller;
      view.create();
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

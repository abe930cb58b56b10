/*
 * Carries the collection, frame design id and view revision id for opening a frame design; each
 * property is write-only and stores into its private backing field.
 */
using Android.Content;
using jalrofen.app;
using jalrofen.utils;
using jalrofen.view.iview;
using ixsavo.view.design.context;
using ixsavo.view.design.editor;
using static ixsavo.app.App;
using static ixsavo.view.design.context.Constants;

namespace ixsavo.view.design {
  /// <summary>
  /// A struct, so each copy keeps its own three values, and setting one on a copy leaves the
  /// original unchanged.
  /// </summary>
  public struct edit_frame_design_context {
    private string collectionValue;
    private string frameDesignIdValue;
    private string viewRevisionIdValue;

    public string collection {
      set => collectionValue = value;
    }

    public string frameDesignId {
      set => frameDesignIdValue = value;
    }

    public string viewRevisionId {
      set => viewRevisionIdValue = value;
    }
  }
}

/*
 * Carries the collection, design id and view revision id an editing screen opens with; each
 * property has only a setter storing into its private field.
 */
namespace ixsavo.view.design {
  public struct edit_design_context {
    private string collectionValue;
    private string editDesignIdValue;
    private string viewRevisionIdValue;

    public string collection {
      set => collectionValue = value;
    }

    public string editDesignId {
      set => editDesignIdValue = value;
    }

    public string viewRevisionId {
      set => viewRevisionIdValue = value;
    }
  }
}

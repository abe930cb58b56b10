namespace ixsavo.view.beam.controller {
  // The objects a beam view's controller or service keeps alive while the view is.
  internal class ReferenceList {
    readonly System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();

    public void PushA(object reference) => items.Add(reference);
  }
}

namespace jalrofen.model {
  /// <summary>The model's type; <see cref="ixsavo.view.design.StandaloneDesignViewActivity"/> names it (nothing from it is used yet).</summary>
  enum type {
  }
}

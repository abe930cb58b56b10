namespace ixsavo.view {
    /// <summary>The views' animations; the frame editor's content view imports them and their definitions (nothing from them is used yet).</summary>
    static partial class animations {
        public static partial class definitions {
        }
    }
}

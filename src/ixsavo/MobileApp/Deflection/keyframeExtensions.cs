namespace ixsavo.view {
    static partial class animations {
        // Keyframe helpers; the design editor's tool panel imports them (nothing from them is used yet).
        public static partial class keyframeExtensions {
        }
    }
}

namespace jalrofen.view {
    // The app view's helpers; the design editor's tool panel imports them (nothing from them is used yet).
    static partial class appView {
    }
}

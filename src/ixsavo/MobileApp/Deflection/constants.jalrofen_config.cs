namespace jalrofen.config {
    // The app's configuration constants; the design editor's tool panel and shake handler import them (nothing from them is used yet).
    static partial class constants {
    }
}

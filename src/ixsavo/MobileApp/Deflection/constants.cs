namespace jalrofen.core.config {
    /// <summary>The configuration constants; the frame editor's content view imports them (nothing from them is used yet).</summary>
    static class constants {
    }
}

namespace jalrofen.config {
    // The app's configuration constants; the design editor's tool panel and shake handler import them (nothing from them is used yet).
    static class constants {
    }
}

namespace jalrofen.vectors {
    /// <summary>The vector constants; the frame editor's content view imports them (nothing from them is used yet).</summary>
    static class constants {
    }
}

namespace beamer.crosssection.sketchers {
    // Shape drawing helpers; the design editor's tool panel and shake handler import them (nothing from them is used yet).
    static partial class shape_drawing_functions {
    }
}

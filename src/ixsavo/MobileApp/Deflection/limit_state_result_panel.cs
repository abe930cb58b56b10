namespace ixsavo.view.design {
    // The limit-state results panel's helpers; the design editor's tool panel and shake handler import them (nothing from them is used yet).
    static partial class limit_state_result_panel {
    }
}

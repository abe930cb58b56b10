namespace Polarified.Targets {
    /// <summary>The targets a screen keeps its safe area for.</summary>
    static class Target {
        /// <summary>The id of the printing target (a printed or exported page).</summary>
        public const string PrinterUuid = "printer";
    }
}

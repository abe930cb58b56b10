using System;

namespace ixsavo.view.app {
    /// <summary>
    /// The addresses of the services the app talks to, from the settings that point at them (none set: nothing is sent).
    /// </summary>
    static class SHEndpoints {
        /// <summary>
        /// Fixed, unlike the two endpoints below: those read the environment on every access and
        /// are null when the variable is unset.
        /// </summary>
        public const string beam_analysis = "beam-analysis";

        /// <summary>The PDF service (IXSAVO_PDF_ENDPOINT): it makes a PDF of the SVG drawing posted to it.</summary>
        public static string pdfEndpoint => Environment.GetEnvironmentVariable("IXSAVO_PDF_ENDPOINT");

        /// <summary>The share-link web app (IXSAVO_WEBAPP_ENDPOINT): it stores a posted design and serves it under the link it answers.</summary>
        public static string webAppEndpoint => Environment.GetEnvironmentVariable("IXSAVO_WEBAPP_ENDPOINT");
    }
}

/*
 * Keeps the current configuration in a static field and builds endpoint strings from it; Current
 * must be assigned before webAppEndpoint is read, because that getter reads self_host from the
 * stored instance.
 */
namespace ixsavo.view.app
{
    partial class IxsavoConfiguration
    {
        private static IxsavoConfiguration csv;//current ixsavo configuration

        internal static IxsavoConfiguration Current { set { csv = value; }}

        public const string CrossSectionCollection = "cross-section";

        public const string BeamAnalysisCollection = "beam-analysis";

        public static string repoEndpoint { get => ixsavo.model.dvcr_api.repoEndpoint; }

        public static string webAppEndpoint { get => csv.self_host + "/ixsavo-dev"; } 
    }
}

namespace beamer.localization
{
    // The load editor's kinds of loads (LoadEditView's dropdown): the headers of its groups, and each kind.
    static partial class Strings
    {
        public const string BEAM_LOAD_HEADER_CONSTRAINT = "Support";
        public const string BEAM_LOAD_HEADER_MOMENT = "Moment";
        public const string BEAM_LOAD_HEADER_FORCE = "Force";
        public const string BEAM_LOAD_HEADER_DISTRIBUTED_LOAD = "Distributed Load";
        public const string BEAM_LOAD_CLOCKWISE_MOMENT = "Clockwise Moment";
        public const string BEAM_LOAD_COUNTERCLOCKWISE_MOMENT = "Counterclockwise Moment";
        public const string BEAM_LOAD_DOWNWARD_PUNCTUAL_FORCE = "Downward Point Force";
        public const string BEAM_LOAD_UPWARD_PUNCTUAL_FORCE = "Upward Point Force";
        public const string BEAM_LOAD_LINEAR_DISTRIBUTED_LOAD = "Linear Distributed Load";
    }
}

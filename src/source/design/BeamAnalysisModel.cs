using System;
using Newtonsoft.Json;
using beamer.model.db;

namespace ixsavo.model.design
{
    // A beam design as the screens hold it; BeamAnalysisFile is its stored form.
    class BeamAnalysisModel
    {
        private string _modelId;

        // The id its files are stored under ("recentModel" for the design being edited).
        [JsonIgnore]
        public virtual string modelId { get { return _modelId; } set { _modelId = value; } }

        // What the analytics events about the design tell of it: its kind.
        [JsonIgnore]
        public object analyticsContext => new { kind = GetType().Name };

        // The id for a copy of the design with the given id.
        public static string computedCopyNameOf(string modelId)
        {
            return $"{modelId}-copy-{DateTime.UtcNow:yyyyMMddHHmmssfff}";
        }

        // Stores the design as a new revision of its id.
        public void save() => jalrofen.app.PersistenceService.Default.ModelFileIO.save(this);

        // Builds the beam view's loads and supports from the design's setup.
        public void feed_input_into(global::ixsavo.view.beam.BeamView view, global::ixsavo.view.beam.controller.BeamInteractionController controller) => view.constructViewFromModel((IBeamSetupModel)this);

        // Stores a design of the user's making (a stored kind), as the working design when it has no id yet.
        public void saveIfCustom(jalrofen.app.user_context userContext)
        {
            if (!(this is PersistedModel)) return;
            modelId ??= "recentModel";
            save();
        }

        /// <summary>The kind of the beam's section, from its stored render hint (other where it is neither an I-beam nor a C-channel).</summary>
        public profile_type profileType => (this as BeamAnalysisFile)?.crossSection?.renderHint switch {
            SectionTypes.i_beam => profile_type.I_beam,
            SectionTypes.c_channel => profile_type.C_channel,
            _ => profile_type.other
        };
    }
}

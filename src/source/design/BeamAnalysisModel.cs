using System;
using Newtonsoft.Json;

namespace ixsavo.model.design
{
    // A beam design as the screens hold it; BeamAnalysisFile is its stored form.
    class BeamAnalysisModel
    {
        private string _modelId;

        // The id its files are stored under ("recentModel" for the design being edited).
        [JsonIgnore]
        public virtual string modelId { get { return _modelId; } set { _modelId = value; } }

        // The id for a copy of the design with the given id.
        public static string computedCopyNameOf(string modelId)
        {
            return $"{modelId}-copy-{DateTime.UtcNow:yyyyMMddHHmmssfff}";
        }
    }
}

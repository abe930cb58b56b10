using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using ixsavo.model.design.loads;

namespace ixsavo.model.design
{
    partial class BeamAnalysisFile
    {
        /// <summary>The loads on the beam (point loads, then distributed ones), as the load panel lists them.</summary>
        [JsonIgnore]
        public IEnumerable<IThingOnABeam> loads => (pointLoads ?? Enumerable.Empty<LoadModel>()).Cast<IThingOnABeam>()
            .Concat((distributedLoads ?? Enumerable.Empty<LoadModelEx>()).Cast<IThingOnABeam>());
    }
}

using System.Collections.Generic;
using jalrofen.numerics;
using ixsavo.model.design.loads;

namespace ixsavo.model.design
{
    // What the calculation needs of a design: the beam, its section and material, loads, supports and limits.
    interface IBeamSetupModel
    {
        value_with_units beamLength { get; }
        value_with_units? maxUnbracedLength { get; }
        geometry_model crossSection { get; }
        material_model material { get; }
        bool applyBeamWeight { get; }
        HashSet<LoadModel> pointLoads { get; }
        HashSet<LoadModelEx> distributedLoads { get; }
        HashSet<ConstraintModel> supports { get; }
        limits_model limits { get; }
    }
}

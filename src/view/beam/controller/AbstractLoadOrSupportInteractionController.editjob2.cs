using ixsavo.model.design.loads;
using jalrofen.numerics;

namespace ixsavo.view.beam.controller
{
    abstract partial class AbstractLoadOrSupportInteractionController
    {
        // The load's magnitude (a distributed load's: its intensity, the same along it).
        public value_with_units magnitude
        {
            get => this.model is LoadModelEx distributed ? distributed.magnitude1 : (this.model as LoadModel)?.magnitude ?? default;
            set
            {
                switch (this.model)
                {
                    case LoadModel load: load.magnitude = value; break;
                    case LoadModelEx distributed: distributed.magnitude1 = distributed.magnitude2 = value; break;
                }
            }
        }
    }
}

/*
 * Records a load's id and category as strings through setter-only properties; a default load_group
 * has both null.
 */
using System.Runtime.CompilerServices;

namespace limitstate.eurocode
{
    public struct load_group {
        string _loadId;
        public string loadId {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _loadId = value;
            }
        }
        string _category;
        public string category {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _category = value;
            }
        }
    }
}

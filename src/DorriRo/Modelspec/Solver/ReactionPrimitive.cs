using jalrofen.numerics;

namespace ixsavo.model.solver {

    internal class ReactionPrimitive {
        public string loadId;
        public int? subProblemIndex;
        public string loadType;  //                  'momentApplied' | 'forceApplied' | 'distributedLoad'
        public bool onLeftSegment;
        public bool isBeamWeight;

        public NumericValue Value;  //        eg, if Q is uniform, Q = 200 lb/ft --> Value = 200
        public double Position = 0; //           eg, Q is applied between x = 1 and x = 12 --> Position = 1
        public NumericValue ValueB;
        public double PositionB = 0;


    }
}

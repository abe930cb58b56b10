using System.Collections.Generic;
using ixsavo.model.frame;
using ixtaro.framer;

namespace ixsavo.solve
{
    /// <summary>
    /// Hands a frame design to the frame stiffness model (ixtaro.framer). The frame editor is a screen nothing opens,
    /// so no member is solved: the frame's nodes, with their X, Y and rotation constraints, make the model.
    /// </summary>
    static class FrameAnalysisFrontEnd
    {
        public static ixtaro.framer.model IterateSolve(FrameDesignFile designFile)
        {
            var solverModel = new ixtaro.framer.model { nodes = new List<node>() };
            foreach (var n in designFile.nodes ?? new frame_node[0])
                solverModel.nodes.Add(new node { x = n.location.x, y = n.location.y, restraint1 = n.constraintX, restraint2 = n.constraintY, restraint3 = n.rotationConstraintZ, index = solverModel.nodes.Count });
            return solverModel;
        }
    }
}

using System;
using System.Collections.Generic;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.frame;
using ixtaro.framer;

namespace ixsavo.solve
{
    /// <summary>
    /// Solves a frame design with the frame stiffness model (ixtaro.framer). Nodes keep their location (m) and
    /// their X, Y and rotation constraints; each connection is a member from nodeA to nodeB, hinged where the
    /// connection says, whose material, section and loads are those of the beam design it stands for. The beam
    /// design's values are in internal units (m, N, Pa, m4, N/m): forces and distributed loads are positive
    /// up (towards the member's local y, to the left of nodeA to nodeB), moments counterclockwise, positions in
    /// metres from nodeA; its own weight, when applied, acts downward. Its supports are not used: the frame's
    /// nodes hold the supports.
    /// </summary>
    static class FrameAnalysisFrontEnd
    {
        public static ixtaro.framer.model IterateSolve(FrameDesignFile designFile, IReadOnlyDictionary<string, IBeamSetupModel> beams = null)
        {
            var solverModel = new ixtaro.framer.model { nodes = new List<node>(), beams = new List<ixtaro.framer.beam>(), loads = new List<FrameLoad>(), nodeLoads = new node_force_load[0] };
            var nodesLookup = new Dictionary<string, node>();
            foreach (var n in designFile.nodes ?? new frame_node[0])
            {
                var solverNode = new node { x = n.location.x, y = n.location.y, restraint1 = n.constraintX, restraint2 = n.constraintY, restraint3 = n.rotationConstraintZ };
                solverNode.index = solverModel.nodes.Count;
                solverModel.nodes.Add(solverNode);
                nodesLookup[n.id] = solverNode;
            }

            foreach (var c in designFile.connections ?? new frame_connection[0])
            {
                IBeamSetupModel design = null;
                if (beams == null || !beams.TryGetValue(c.id, out design) || design == null || design.material == null || design.crossSection == null)
                    throw new ArgumentException("connection " + c.id + " has no beam design with a material and a section");
                var member = new ixtaro.framer.beam
                {
                    node0 = nodesLookup[c.nodeA],
                    node1 = nodesLookup[c.nodeB],
                    hinge0 = c.hingeA,
                    hinge1 = c.hingeB,
                    properties = new properties
                    {
                        modulusE = design.material.elasticModulus.value,
                        area = design.crossSection.area.value,
                        secondAreaMoment = design.crossSection.momentOfInertia.value
                    }
                };
                solverModel.beams.Add(member);
                var length = Math.Sqrt(Math.Pow(member.node1.x - member.node0.x, 2) + Math.Pow(member.node1.y - member.node0.y, 2));

                foreach (var l in design.pointLoads ?? new HashSet<LoadModel>())
                {
                    if (l == null)
                        continue;
                    switch (l.type)
                    {
                        case LoadType.Force: solverModel.loads.Add(new beam_force_load { beam = member, size = l.magnitude.value, position = l.position.value / length, angle = Math.PI / 2 }); break;
                        case LoadType.Moment: solverModel.loads.Add(new beam_moment_load { beam = member, size = l.magnitude.value, position = l.position.value / length }); break;
                        default: throw new ArgumentException("not a point load: " + l.type);
                    }
                }
                foreach (var l in design.distributedLoads ?? new HashSet<LoadModelEx>())
                {
                    if (l == null)
                        continue;
                    solverModel.loads.Add(new beam_continuous_load
                    {
                        beam = member, size = l.magnitude1.value, sizeChange = l.magnitude2.value - l.magnitude1.value,
                        position = l.position1.value / length, length = (l.position2.value - l.position1.value) / length, angle = Math.PI / 2
                    });
                }
                if (design.applyBeamWeight)
                {
                    // Downward in global terms: seen from the member, at -90 degrees less its own angle.
                    var memberAngle = Math.Atan2(member.node1.y - member.node0.y, member.node1.x - member.node0.x);
                    solverModel.loads.Add(new beam_continuous_load
                    {
                        beam = member, size = design.material.weightDensity.value * design.crossSection.area.value, sizeChange = 0,
                        position = 0, length = 1, angle = -Math.PI / 2 - memberAngle
                    });
                }
            }

            solverModel.solve();
            return solverModel;
        }
    }
}

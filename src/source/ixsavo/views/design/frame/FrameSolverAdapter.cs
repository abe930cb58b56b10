/*
 * Builds a solver hierarchy from a frame design. Each frame node becomes a solver node named "n_"
 * plus its id, with x and y variables set from its position in metres. Each edge then ties the x
 * and y variables of its two end nodes through a "d^2" distance relation. The node loop must run
 * first, because edges find their solver nodes through the lookup filled there and the solverNode
 * each design node is given. An edge whose end id is not among the frame's nodes throws on the
 * lookup, and a repeated node id leaves only the last node in it.
 */
using System.Collections.Generic;
using ixtaro.scale.model;
using beamer.views.crosssection;
using ixsavo.model.frame;
using beamer.model.crosssection;
using ixtaro.scale;
using ixtaro.scale.mire;
using ixtaro.scale.model.generators;
using ixtaro.scale.settings;
using System.Runtime.CompilerServices;
using ixtaro.framer;

namespace ixsavo.view.design.frame
{
    internal class FrameSolverAdapter
    {
        public static void solve(FrameDesignFile designFile)
        {

            var h = Scale.createHierarchy();
            var nodesLookup = new Dictionary<string, ixtaro.framer.node>();

            foreach (var node in designFile.frame.nodes)
            {
                var scaleNode = h.constructNode("n_" + node.id);
                nodesLookup[node.id] = node;
                var x = node.position.asMeters.x;
                var y = node.position.asMeters.y;


                var xV = scaleNode.declareVariable($"x");
                var yV = scaleNode.declareVariable($"y");
                ScaleMire.mire(scaleNode);

                // Both coordinates are marked not editable before the generated variables and
                // equations are declared on the node.
                xV.isEditable = false;
                yV.isEditable = false;
                var gen = new ScaleGeneratedVariables(scaleNode);
                gen.GenerateVariablesForAllDefinitions();

                // The equation variables take the node's coordinates in metres, tagged as equation
                // initial values.
                scaleNode.declareEquationVariable(xV).becomes(x, ScaleVariable.Source.EquationInit);
                scaleNode.declareEquationVariable(yV).becomes(y, ScaleVariable.Source.EquationInit);
                // Edges reach the solver node through this field, so it must be set before the
                // edge loop runs.
                node.solverNode = scaleNode;

                // This runs once for each node added, with the node's variables and equations
                // already declared.
                h.completeRootAndComponentHierarchies();
                h.scaleEquationSystemSet.useUserSolverValues = true;
            }

            foreach (var e in designFile.frame.edges)
            {
                var scaleNodeA = nodesLookup[e.nodeA.id].solverNode;
                var scaleNodeB = nodesLookup[e.nodeB.id].solverNode;

                // The relation is declared on the edge's first node.
                var sonce = scaleNodeA.declareRelation("d^2", "distance");

                // Links A and B of each end point at its x and y, so the two connect calls pair x
                // with x and y with y. A node in several edges has its links set again for each
                // one.
                scaleNodeA.links.A = scaleNodeA[$"x"];
                scaleNodeA.links.B = scaleNodeA[$"y"];
                scaleNodeB.links.A = scaleNodeB[$"x"];
                scaleNodeB.links.B = scaleNodeB[$"y"];

                sonce.connect(scaleNodeA.links.A, scaleNodeB.links.A);
                sonce.connect(scaleNodeA.links.B, scaleNodeB.links.B);

            }


        }
    }
}

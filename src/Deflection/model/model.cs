/*
 * Solves a plane frame by the direct stiffness method. Every vector holds three entries per node
 * (x, y, rotation) at 3*i to 3*i+2, where i is the node's position in nodes. solve collects node
 * loads and has each loaded beam build its matrices and adjust nodeLoadVector. It then sums beam
 * stiffnesses, subtracts the beams' primary end forces, imposes restraints and reduces the
 * augmented system by Gauss elimination. Last, it rebuilds the stiffness to compute reactions at
 * restrained entries.
 */
using System;
using System.Collections.Generic;

namespace ixtaro.framer
{
	class model
	{
		private List<node> _nodes;
		public List<node> nodes { get => this._nodes; set => this._nodes=value;}
		private List<beam> _beams;
		public List<beam> beams { get => this._beams; set => this._beams=value;}
		private List<FrameLoad> _loads;
		public List<FrameLoad> loads { get => this._loads; set => this._loads=value;}
		/// <summary>
		/// Several loads may target the same node; their components are summed.
		/// </summary>
		private node_force_load[] _nodeLoads;
		public node_force_load[] nodeLoads { get => this._nodeLoads; set => this._nodeLoads=value;}

		/// <summary>
		/// A square matrix of side 3*nodes.Count. applyRestraints overwrites rows of it in place.
		/// </summary>
		private double[][] _stiffnessMatrix;
		public double[][] stiffnessMatrix {get => this._stiffnessMatrix; set => this._stiffnessMatrix=value;}
		private double[] _nodeLoadVector;
		public double[] nodeLoadVector { get => this._nodeLoadVector; set => this._nodeLoadVector=value;}
		private double[] _primaryLoadVector;
		public double[] primaryLoadVector { get => this._primaryLoadVector; set => this._primaryLoadVector=value;}
		private double[] _loadVector;
		public double[] loadVector { get => this._loadVector; set => this._loadVector=value;}
		private double[] _displacementVector;
		public double[] displacementVector { set => this._displacementVector=value;}
		private double[] _reactionVector;
		public double[] reactionVector { get => this._reactionVector; set => this._reactionVector=value;}
		
		public void solve()
		{
			// assembleNodeLoadVector must run before the beams, because the beams subtract from
			// nodeLoadVector. The beams' global matrices must exist before assembleStiffnessMatrix
			// reads them.
			this.assembleNodeLoadVector();
			this.calculatePrimaryForcesOfBeams();
			this.assembleStiffnessMatrix();
			this.assemblePrimaryLoadVector();
			this.assembleLoadVector();
			// Must follow assembleLoadVector because it writes zeros into loadVector.
			this.applyRestraints();
			// Builds an n x (n+1) copy with the load as its last column, so the reduction does not
			// touch stiffnessMatrix.
			var augmentedMatrix=new double[this._loadVector.Length][];
			for(var i=0;i<this._loadVector.Length;i++)
			{
				augmentedMatrix[i]=new double[this._loadVector.Length+1];
				for(var j=0;j<augmentedMatrix[i].Length-1;j++)
				{
					augmentedMatrix[i][j]=this._stiffnessMatrix[i][j];
				}
				augmentedMatrix[i][this._loadVector.Length]=this._loadVector[i];
			}
			new GaussElimination().solve(augmentedMatrix);
			this.displacementVector=new double[this._loadVector.Length];
			// After reduction each row holds one unknown, so its last column is that entry's
			// displacement. Restrained rows are identity rows with a zero load, so they yield 0.
			for(var i=0;i<this.nodeLoadVector.Length;i+=3)
			{
				this._displacementVector[i]=augmentedMatrix[i][this._loadVector.Length];
				this._displacementVector[i+1]=augmentedMatrix[i+1][this._loadVector.Length];
				this._displacementVector[i+2]=augmentedMatrix[i+2][this._loadVector.Length];
			}
			// Restraints replaced rows with identity rows; rebuilding restores the real stiffness
			// that the reactions need.
			this.assembleStiffnessMatrix();
			this.reactionVector=new double[this._displacementVector.Length];
			for(var nodeIndex=0;nodeIndex<this.nodes.Count;nodeIndex++)
			{
				var currentNode=this.nodes[nodeIndex];
				if(currentNode.restraint1==true||currentNode.restraint2==true||currentNode.restraint3==true)
				{
					var restraints=new bool[]{currentNode.restraint1,currentNode.restraint2,currentNode.restraint3};
					for(var fi=0;fi<3;fi++)
					{
						if(restraints[fi]==false)
						{
							continue;
						}
						for(var j=0;j<this._loadVector.Length;j++)
						{
							this.reactionVector[nodeIndex*3+fi]+=this._stiffnessMatrix[nodeIndex*3+fi][j]*this._displacementVector[j];
						}
						// The reaction is the stiffness row times the displacements, minus the net
						// applied load. Example: K·d of 10, node load 2 and primary -3 give
						// 10-(2-(-3)) = 5.
						this.reactionVector[nodeIndex*3+fi]-=this._nodeLoadVector[nodeIndex*3+fi]-this._primaryLoadVector[nodeIndex*3+fi];
					}
				}
			}
		}

		/// <summary>
		/// nodeLoads must be non-null, even if empty. A node missing from nodes gives index -1, and
		/// the write then throws IndexOutOfRangeException.
		/// </summary>
		private void assembleNodeLoadVector()
		{
			this.nodeLoadVector=new double[this.nodes.Count*3];
			for(var i=0;i<this.nodeLoads.Length;i++)
			{
				var node=this.nodeLoads[i].node;
				var index=this.nodes.IndexOf(node);
				this.nodeLoadVector[3*index]+=this.nodeLoads[i].fx;
				this.nodeLoadVector[3*index+1]+=this.nodeLoads[i].fy;
				this.nodeLoadVector[3*index+2]+=this.nodeLoads[i].momz;
			}
		}

		/// <summary>
		/// Each entry of loads triggers a full recalculation of its beam, which also subtracts from
		/// nodeLoadVector.
		/// </summary>
		private void calculatePrimaryForcesOfBeams()
		{
			for(var i=0;i<this.loads.Count;i++)
			{
				var load=this.loads[i];
				load.beam.calculatePrimaryForceVector(this);
			}
		}

		/// <summary>
		/// Every beam contributes whether or not it carries a load, so each beam needs
		/// localPrimaryForceVector and transformMatrix.
		/// </summary>
		private void assemblePrimaryLoadVector()
		{
			this.primaryLoadVector=new double[this.nodes.Count*3];
			for(int i=0;i<this.beams.Count;i++)
			{
				this.addToPrimaryLoadVector(this.beams[i]);
			}
		}

		/// <summary>
		/// Rotates each end's local axial and transverse pair into global x/y with the transposed
		/// rotation, the same formula the beam uses, and passes moments through unchanged.
		/// </summary>
		private void addToPrimaryLoadVector(beam beam)
		{
			var nodeIndex0=this.nodes.IndexOf(beam.node0);
			var nodeIndex1=this.nodes.IndexOf(beam.node1);
			
			this.primaryLoadVector[3*nodeIndex0]+=beam.localPrimaryForceVector[0]*beam.transformMatrix[0][0]-
			beam.localPrimaryForceVector[1]*beam.transformMatrix[0][1];
			
			this.primaryLoadVector[3*nodeIndex0+1]+=beam.localPrimaryForceVector[0]*beam.transformMatrix[0][1]+
			beam.localPrimaryForceVector[1]*beam.transformMatrix[1][1];
			
			this.primaryLoadVector[3*nodeIndex0+2]+=beam.localPrimaryForceVector[2];
			
			this.primaryLoadVector[3*nodeIndex1]+=beam.localPrimaryForceVector[3]*beam.transformMatrix[3][3]-
			beam.localPrimaryForceVector[4]*beam.transformMatrix[3][4];
			
			this.primaryLoadVector[3*nodeIndex1+1]+=beam.localPrimaryForceVector[3]*beam.transformMatrix[3][4]+
			beam.localPrimaryForceVector[4]*beam.transformMatrix[4][4];
			
			this.primaryLoadVector[3*nodeIndex1+2]+=beam.localPrimaryForceVector[5];
		}

		/// <summary>
		/// Example: a direct fy of 10 on a node whose beams give a primary 4 there yields 6.
		/// </summary>
		private void assembleLoadVector()
		{
			this.loadVector=new double[this.nodes.Count*3];
			for(var i=0;i<this.nodeLoadVector.Length;i++)
			{
				this.loadVector[i]=this.nodeLoadVector[i]-this.primaryLoadVector[i];
			}
		}

		/// <summary>
		/// A fresh zero matrix is allocated on each call, so the rebuild in solve does not add to
		/// the restrained version.
		/// </summary>
		private void assembleStiffnessMatrix()
		{
			this.stiffnessMatrix=new double[this.nodes.Count*3][];
			for(var i=0;i<this.stiffnessMatrix.Length;i++)
			{
				this.stiffnessMatrix[i]=new double[this.nodes.Count*3];
			}
			for(var i=0;i<this.beams.Count;i++)
			{
				var beam=this.beams[i];
				this.addStiffnessOfBeam(beam);
			}
		}

		/// <summary>
		/// Element entry [a][b] goes to global [row of b][column of a], which adds the transpose;
		/// the result is the same because the element matrix is symmetric. A node shared by several
		/// beams receives their sum.
		/// </summary>
		private void addStiffnessOfBeam(beam beam)
		{
			var nodeIndex0=this.nodes.IndexOf(beam.node0);
			var nodeIndex1=this.nodes.IndexOf(beam.node1);
			/*Fila 0*/
			this.stiffnessMatrix[3*nodeIndex0][3*nodeIndex0]+=beam.globalStiffnessMatrix[0][0];
			this.stiffnessMatrix[3*nodeIndex0+1][3*nodeIndex0]+=beam.globalStiffnessMatrix[0][1];
			this.stiffnessMatrix[3*nodeIndex0+2][3*nodeIndex0]+=beam.globalStiffnessMatrix[0][2];
			this.stiffnessMatrix[3*nodeIndex1][3*nodeIndex0]+=beam.globalStiffnessMatrix[0][3];
			this.stiffnessMatrix[3*nodeIndex1+1][3*nodeIndex0]+=beam.globalStiffnessMatrix[0][4];
			this.stiffnessMatrix[3*nodeIndex1+2][3*nodeIndex0]+=beam.globalStiffnessMatrix[0][5];
			/*Fila 1*/
			this.stiffnessMatrix[3*nodeIndex0][3*nodeIndex0+1]+=beam.globalStiffnessMatrix[1][0];
			this.stiffnessMatrix[3*nodeIndex0+1][3*nodeIndex0+1]+=beam.globalStiffnessMatrix[1][1];
			this.stiffnessMatrix[3*nodeIndex0+2][3*nodeIndex0+1]+=beam.globalStiffnessMatrix[1][2];
			this.stiffnessMatrix[3*nodeIndex1][3*nodeIndex0+1]+=beam.globalStiffnessMatrix[1][3];
			this.stiffnessMatrix[3*nodeIndex1+1][3*nodeIndex0+1]+=beam.globalStiffnessMatrix[1][4];
			this.stiffnessMatrix[3*nodeIndex1+2][3*nodeIndex0+1]+=beam.globalStiffnessMatrix[1][5];
			/*Fila 2*/
			this.stiffnessMatrix[3*nodeIndex0][3*nodeIndex0+2]+=beam.globalStiffnessMatrix[2][0];
			this.stiffnessMatrix[3*nodeIndex0+1][3*nodeIndex0+2]+=beam.globalStiffnessMatrix[2][1];
			this.stiffnessMatrix[3*nodeIndex0+2][3*nodeIndex0+2]+=beam.globalStiffnessMatrix[2][2];
			this.stiffnessMatrix[3*nodeIndex1][3*nodeIndex0+2]+=beam.globalStiffnessMatrix[2][3];
			this.stiffnessMatrix[3*nodeIndex1+1][3*nodeIndex0+2]+=beam.globalStiffnessMatrix[2][4];
			this.stiffnessMatrix[3*nodeIndex1+2][3*nodeIndex0+2]+=beam.globalStiffnessMatrix[2][5];
			/*Fila 3*/
			this.stiffnessMatrix[3*nodeIndex0][3*nodeIndex1]+=beam.globalStiffnessMatrix[3][0];
			this.stiffnessMatrix[3*nodeIndex0+1][3*nodeIndex1]+=beam.globalStiffnessMatrix[3][1];
			this.stiffnessMatrix[3*nodeIndex0+2][3*nodeIndex1]+=beam.globalStiffnessMatrix[3][2];
			this.stiffnessMatrix[3*nodeIndex1][3*nodeIndex1]+=beam.globalStiffnessMatrix[3][3];
			this.stiffnessMatrix[3*nodeIndex1+1][3*nodeIndex1]+=beam.globalStiffnessMatrix[3][4];
			this.stiffnessMatrix[3*nodeIndex1+2][3*nodeIndex1]+=beam.globalStiffnessMatrix[3][5];
			/*Fila 4*/
			this.stiffnessMatrix[3*nodeIndex0][3*nodeIndex1+1]+=beam.globalStiffnessMatrix[4][0];
			this.stiffnessMatrix[3*nodeIndex0+1][3*nodeIndex1+1]+=beam.globalStiffnessMatrix[4][1];
			this.stiffnessMatrix[3*nodeIndex0+2][3*nodeIndex1+1]+=beam.globalStiffnessMatrix[4][2];
			this.stiffnessMatrix[3*nodeIndex1][3*nodeIndex1+1]+=beam.globalStiffnessMatrix[4][3];
			this.stiffnessMatrix[3*nodeIndex1+1][3*nodeIndex1+1]+=beam.globalStiffnessMatrix[4][4];
			this.stiffnessMatrix[3*nodeIndex1+2][3*nodeIndex1+1]+=beam.globalStiffnessMatrix[4][5];
			/*Fila 5*/
			this.stiffnessMatrix[3*nodeIndex0][3*nodeIndex1+2]+=beam.globalStiffnessMatrix[5][0];
			this.stiffnessMatrix[3*nodeIndex0+1][3*nodeIndex1+2]+=beam.globalStiffnessMatrix[5][1];
			this.stiffnessMatrix[3*nodeIndex0+2][3*nodeIndex1+2]+=beam.globalStiffnessMatrix[5][2];
			this.stiffnessMatrix[3*nodeIndex1][3*nodeIndex1+2]+=beam.globalStiffnessMatrix[5][3];
			this.stiffnessMatrix[3*nodeIndex1+1][3*nodeIndex1+2]+=beam.globalStiffnessMatrix[5][4];
			this.stiffnessMatrix[3*nodeIndex1+2][3*nodeIndex1+2]+=beam.globalStiffnessMatrix[5][5];
		}

		/// <summary>
		/// Each restrained entry's equation becomes displacement = 0. Entries of other rows in that
		/// column then add nothing, because the solved value is 0.
		/// </summary>
		private void applyRestraints()
		{
			for(var i=0;i<this.nodes.Count;i++)
			{
				var currentNode=this.nodes[i];
				this.applyRestraintsOfNode(currentNode);
			}
		}

		private void applyRestraintsOfNode(node node)
		{
			// ind*3, ind*3+1 and ind*3+2 are the node's x, y and rotation rows; each flag is
			// handled independently.
			var ind=this.nodes.IndexOf(node);
			if(node.restraint1 == true)
			{
				for(var j=0;j<this.stiffnessMatrix.Length;j++)
				{
					this.stiffnessMatrix[ind*3][j] = 0;
				}
				this.stiffnessMatrix[ind*3][ind*3] = 1;
				this.stiffnessMatrix[ind*3][ind*3+1] = 0;
				this.stiffnessMatrix[ind*3][ind*3+2] = 0;
				this.loadVector[ind*3] = 0;
			}
			if(node.restraint2 == true)
			{
				for(var j=0;j<this.stiffnessMatrix.Length;j++)
				{
					this.stiffnessMatrix[ind*3+1][j] = 0;
				}
				this.stiffnessMatrix[ind*3+1][ind*3] = 0;
				this.stiffnessMatrix[ind*3+1][ind*3+1] = 1;
				this.stiffnessMatrix[ind*3+2][ind*3+1] = 0;
				this.loadVector[ind*3+1] = 0;
			}
			
			if(node.restraint3 == true)
			{
				for(var j=0;j<this.stiffnessMatrix.Length;j++)
					{
					this.stiffnessMatrix[ind*3+2][j] = 0;
				}
				this.stiffnessMatrix[ind*3+2][ind*3] = 0;
				this.stiffnessMatrix[ind*3+2][ind*3+1] = 0;
				this.stiffnessMatrix[ind*3+2][ind*3+2] = 1;
				this.loadVector[ind*3+2] = 0;
			}
		}

		private void assembleReactionVector()
		{

		}
	}
}

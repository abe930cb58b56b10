/*
 * Models one two-node frame element with three entries per node: axial translation, transverse
 * translation and rotation. calculatePrimaryForceVector is the entry point. It derives length,
 * angle and a shear term from the nodes and properties, and builds the 6x6 local stiffness and
 * rotation matrices. It then forms the global stiffness as the rotation's transpose times the
 * local stiffness times the rotation. Finally it adds a second vector to the already set
 * localPrimaryForceVector and subtracts that vector from the owning model's nodeLoadVector, so the
 * model's array is changed here.
 */
using System;

namespace ixtaro.framer
{
	class beam
	{
		/// <summary>
		/// The node order fixes the element direction: swapping the nodes changes the angle by pi.
		/// </summary>
		private node _node0;
		private node _node1;
		private bool _hinge0;
		private bool _hinge1;
		/// <summary>
		/// Read by calculateShearConstant and assembleStiffnessMatrix, so it must be set before
		/// update runs.
		/// </summary>
		private properties _properties;
		
		public node node0 {get => this._node0; set => this._node0=value;}
		public node node1 {get => this._node1; set => this._node1=value;}
		public bool hinge0 {set => this._hinge0=value;}
		public bool hinge1 {set => this._hinge1=value;}
		public properties properties {set => this._properties=value;}

		private double[][] _stiffnessMatrix;
		private double[][] _globalStiffnessMatrix;
		private double[][] _transformMatrix;

		private double _length;
		private double _cosinus;
		private double _sinus;
		private double _angle;
		private double _shearConstant;

		/// <summary>
		/// Six-entry local vectors ordered as axial, transverse and rotation at node0, then the
		/// same three at node1, matching the matrix rows.
		/// </summary>
		private double[] _localPrimaryForceVector;
		private double[] _localSecondaryForceVector;
		private double[] _localTotalForceVector;
		private double[] _localSecondaryDisplacementVector;

		public double[][] stiffnessMatrix {get => this._stiffnessMatrix; set => this._stiffnessMatrix=value;}
		public double[][] globalStiffnessMatrix {get => this._globalStiffnessMatrix; set => this._globalStiffnessMatrix=value;}
		public double[][] transformMatrix {get => this._transformMatrix; set => this._transformMatrix=value;}
		public double length { get => this._length; set => this._length = value;}
		public double cosinus { set => this._cosinus = value;}
		public double sinus { set => this._sinus = value;}
		public double angle { set => this._angle = value;}
		public double shearConstant { set => this._shearConstant = value;}

		public double[] localPrimaryForceVector {get => this._localPrimaryForceVector; set => this._localPrimaryForceVector=value;}
		public double[] localSecondaryForceVector {get => this._localSecondaryForceVector; set => this._localSecondaryForceVector=value;}
		public double[] localTotalForceVector {get => this._localTotalForceVector; set => this._localTotalForceVector=value;}
		
		public double[] localSecondaryDisplacementVector {set => this._localSecondaryDisplacementVector=value;}
		
		private double _secondaryDisplacementFiaShear;
		public double secondaryDisplacementFiaShear {set => this._secondaryDisplacementFiaShear=value;}
		private double _secondaryDisplacementFibShear;
		public double secondaryDisplacementFibShear {set => this._secondaryDisplacementFibShear=value;}
		private double _primaryDisplacementFiaShear;
		public double primaryDisplacementFiaShear {set => this._primaryDisplacementFiaShear=value;}
		private double _primaryDisplacementFibShear;
		public double primaryDisplacementFibShear {set => this._primaryDisplacementFibShear=value;}

		/// <summary>
		/// Coincident nodes give 0, and the later divisions by the length then produce infinity or
		/// NaN rather than an exception.
		/// </summary>
		private void calculateLength() {
			var x=this._node0.x-this._node1.x;
			var y=this._node0.y-this._node1.y;
			this._length=Math.Sqrt(Math.Pow(x,2)+Math.Pow(y,2));
		}

		/// <summary>
		/// Ratio 12EI/(L^2 * shearArea * G). Example: E=1, I=1, L=1, shearArea=12, G=1 gives 1.
		/// </summary>
		private void calculateShearConstant() {
			this._shearConstant=12*this._properties.modulusE*this._properties.secondAreaMoment/(Math.Pow(this._length,2)*this._properties.shearArea*this._properties.modulusG);
		}

		/// <summary>
		/// Measured from node0 to node1 with Atan2, which separates all four quadrants. Nodes (0,0)
		/// and (3,4) give atan2(4,3), so cos is 0.6 and sin is 0.8.
		/// </summary>
		private void calculateAngle() {
			var x=this._node1.x-this._node0.x;
			var y=this._node1.y-this._node0.y;
			this._angle=Math.Atan2(y,x);
		}

		private void calculateGoniometricConstants() {
			this._cosinus=Math.Cos(this._angle);
			this._sinus=Math.Sin(this._angle);
		}

		/// <summary>
		/// Order matters: the shear constant needs the length, the trig values need the angle, and
		/// both matrices read those fields.
		/// </summary>
		private void update() {
			this.calculateLength();
			this.calculateShearConstant();
			this.calculateAngle();
			this.calculateGoniometricConstants();
			this.assembleStiffnessMatrix();
			this.assembleTransformMatrix();
		}

		/// <summary>
		/// Bending terms are scaled by ks1=phi/(1+phi), so 1-ks1 equals 1/(1+phi). With phi=0 they
		/// reduce to 12EI/L^3, 6EI/L^2, 4EI/L and 2EI/L. Only some entries are computed directly;
		/// the rest are copied or negated, which keeps the matrix symmetric.
		/// </summary>
		private void assembleStiffnessMatrix()
		{
			this._stiffnessMatrix=new double[6][];
			for(int i=0;i<this._stiffnessMatrix.Length;i++)
			{
				this._stiffnessMatrix[i]=new double[6];
			}
			
			var E1_L=this._properties.modulusE/this._length;
			var L2=Math.Pow(this._length,2);
			var L3=Math.Pow(this._length,3);
			// With phi=1 from the example above, ks1 is 0.5, so entry [1][1] is 12*1/1*0.5=6 and
			// [2][2] is 1*(4-1.5)=2.5.
			var ks1=this._shearConstant/(1+this._shearConstant);
			var ks1_3=ks1*3;
			var EI_L=E1_L*this._properties.secondAreaMoment;
			/*Fila 0*/
			this._stiffnessMatrix[0][0]=this._properties.area*E1_L;
			/*Fila 1*/
			this._stiffnessMatrix[1][1]=12*EI_L/L2*(1-ks1);
			this._stiffnessMatrix[1][2]=6*EI_L/this._length*(1-ks1);
			this._stiffnessMatrix[1][4]=-this._stiffnessMatrix[1][1];
			this._stiffnessMatrix[1][5]=this._stiffnessMatrix[1][2];
			/*Fila 2*/
			this._stiffnessMatrix[2][1]=this._stiffnessMatrix[1][2];
			this._stiffnessMatrix[2][2]=EI_L*(4-ks1_3);
			this._stiffnessMatrix[2][4]=-this._stiffnessMatrix[1][2];
			this._stiffnessMatrix[2][5]=EI_L*(2-ks1_3);
			/*Fila 3*/
			this._stiffnessMatrix[0][3]=-this._stiffnessMatrix[0][0];
			this._stiffnessMatrix[3][0]=this._stiffnessMatrix[0][3];
			this._stiffnessMatrix[3][3]=this._stiffnessMatrix[0][0];
			/*Fila 4*/
			this._stiffnessMatrix[4][1]=this._stiffnessMatrix[1][4];
			this._stiffnessMatrix[4][2]=this._stiffnessMatrix[2][4];
			this._stiffnessMatrix[4][4]=this._stiffnessMatrix[1][1];
			this._stiffnessMatrix[4][5]=-this._stiffnessMatrix[1][2];
			/*Fila 5*/
			this._stiffnessMatrix[5][1]=this._stiffnessMatrix[1][5];
			this._stiffnessMatrix[5][2]=this._stiffnessMatrix[2][5];
			this._stiffnessMatrix[5][4]=this._stiffnessMatrix[4][5];
			this._stiffnessMatrix[5][5]=this._stiffnessMatrix[2][2];
		}

		/// <summary>
		/// Rotates each node's two translations by the element angle and leaves rotations unchanged
		/// (diagonal 1). The two 3x3 blocks are identical and do not couple the nodes.
		/// </summary>
		private void assembleTransformMatrix()
		{
			this._transformMatrix=new double[6][];
			for(int i=0;i<this._transformMatrix.Length;i++)
			{
				this._transformMatrix[i]=new double[6];
			}
			/*Fila 0*/
			this._transformMatrix[0][0]=this._cosinus;
			this._transformMatrix[0][1]=this._sinus;
			/*Fila 1*/
			this._transformMatrix[1][0]=-this._sinus;
			this._transformMatrix[1][1]=this._cosinus;
			/*Fila 2*/
			this._transformMatrix[2][2]=1;
			/*Fila 3*/
			this._transformMatrix[3][3]=this._cosinus;
			this._transformMatrix[3][4]=this._sinus;
			/*Fila 4*/
			this._transformMatrix[4][3]=-this._sinus;
			this._transformMatrix[4][4]=this._cosinus;
			/*Fila 5*/
			this._transformMatrix[5][5]=1;
		}

		/// <summary>
		/// Sums T[m][i]*k[m][f]*T[f][j] to get the transpose of T times k times T, so update must
		/// have run first. The result is symmetric because k is.
		/// </summary>
		public void calculateGlobalStiffnessMatrix()
		{
			var k=new double[6][];
			for(int i=0;i<k.Length;i++)
			{
				k[i]=new double[6];
			}
			for(var i=0;i<6;i++)
			{
				for(var j=0;j<6;j++)
				{
					for(var m=0;m<6;m++)
					{
						for(var f=0;f<6;f++)
						{
							k[i][j]+=this._transformMatrix[m][i]*this._stiffnessMatrix[m][f]*this._transformMatrix[f][j];
						}
					}
				}
			}
			this._globalStiffnessMatrix=k;
		}

		/// <summary>
		/// Rotates every node's (fx, fy) pair in the model's nodeLoadVector with the first 2x2
		/// rotation block and sums the results, not only the pairs for this beam's nodes. It then
		/// adds the externally set primary values and multiplies by global stiffness entries,
		/// leaving the axial positions 0 and 3 at zero.
		/// </summary>
		private void calculateSecondaryForceVector(model model)
		{
			// Reset first so that a repeated call does not build on the previous sums.
			this._secondaryDisplacementFiaShear=0;
			this._secondaryDisplacementFibShear=0;
			for(var i=0;i<model.nodeLoadVector.Length;i+=3)
			{
				this._secondaryDisplacementFiaShear+=model.nodeLoadVector[i]*this._transformMatrix[0][0]+model.nodeLoadVector[i+1]*this._transformMatrix[1][0];
				this._secondaryDisplacementFibShear+=model.nodeLoadVector[i]*this._transformMatrix[0][1]+model.nodeLoadVector[i+1]*this._transformMatrix[1][1];
			}
			this._secondaryDisplacementFiaShear+=this._primaryDisplacementFiaShear;
			this._secondaryDisplacementFibShear+=this._primaryDisplacementFibShear;
			this.localSecondaryForceVector=new double[]{0,this._globalStiffnessMatrix[1][1]*this._secondaryDisplacementFiaShear+this._globalStiffnessMatrix[1][2]*this._secondaryDisplacementFibShear,
				this._globalStiffnessMatrix[1][2]*this._secondaryDisplacementFiaShear+this._globalStiffnessMatrix[2][2]*this._secondaryDisplacementFibShear,0,
				this._globalStiffnessMatrix[4][4]*this._secondaryDisplacementFiaShear+this._globalStiffnessMatrix[4][5]*this._secondaryDisplacementFibShear,this._globalStiffnessMatrix[4][5]*this._secondaryDisplacementFiaShear+this._globalStiffnessMatrix[5][5]*this._secondaryDisplacementFibShear};
		}

		/// <summary>
		/// localPrimaryForceVector must already be set, because calculateResultingForceVectors
		/// copies it.
		/// </summary>
		public void calculatePrimaryForceVector(model model)
		{
			this.update();
			this.calculateGlobalStiffnessMatrix();
			this.calculateResultingVectors(model);
		}

		public void calculateResultingVectors(model model)
		{
			this.calculateResultingForceVectors(model);
		}

		/// <summary>
		/// Starts the total from a copy, so the additions below leave localPrimaryForceVector
		/// itself unchanged.
		/// </summary>
		private void calculateResultingForceVectors(model model)
		{
			this.calculateSecondaryForceVector(model);
			this.localTotalForceVector=new double[this.localPrimaryForceVector.Length];
			Array.Copy(this.localPrimaryForceVector,this.localTotalForceVector,this.localTotalForceVector.Length);
			this.addInternalForcesContributions(1,this.localSecondaryForceVector,model);
		}

		/// <summary>
		/// Adds factor times localVector into the total. The unscaled vector is turned to global
		/// x/y with the transposed rotation and subtracted at both end nodes; moments pass through.
		/// Example at 90 degrees (c=0, s=1): local (1,2) becomes x = 1*0-2*1 = -2 and y = 1*1+2*0 =
		/// 1.
		/// </summary>
		private void addInternalForcesContributions(double factor,double[] localVector,model model)
		{
			for(var i=0;i<this.localTotalForceVector.Length;i++)
			{
				this.localTotalForceVector[i]+=localVector[i]*factor;
			}
			// A node missing from model.nodes gives IndexOf -1, so the index becomes -3 and the
			// write throws IndexOutOfRangeException.
			var nodeIndex0=model.nodes.IndexOf(this._node0);
			var nodeIndex1=model.nodes.IndexOf(this._node1);
			model.nodeLoadVector[3*nodeIndex0]-=localVector[0]*this._transformMatrix[0][0]-localVector[1]*this._transformMatrix[0][1];
			model.nodeLoadVector[3*nodeIndex0+1]-=localVector[0]*this._transformMatrix[0][1]+localVector[1]*this._transformMatrix[1][1];
			model.nodeLoadVector[3*nodeIndex0+2]-=localVector[2];
			model.nodeLoadVector[3*nodeIndex1]-=localVector[3]*this._transformMatrix[3][3]-localVector[4]*this._transformMatrix[3][4];
			model.nodeLoadVector[3*nodeIndex1+1]-=localVector[3]*this._transformMatrix[3][4]+localVector[4]*this._transformMatrix[4][4];
			model.nodeLoadVector[3*nodeIndex1+2]-=localVector[5];
		}
	}
}

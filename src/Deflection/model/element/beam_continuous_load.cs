using System;

namespace ixtaro.framer
{
	class beam_continuous_load : FrameLoad
	{
		private beam _beam;
		public beam beam {get => this._beam; set => this._beam=value;}
		private double _size;
		public double size {set => this._size=value;}
		private double _sizeChange;
		public double sizeChange {set => this._sizeChange=value;}
		private double _position;
		public double position {set => this._position=value;}
		private double _length;
		public double length {set => this._length=value;}
		private double _angle;
		public double angle {set => this._angle=value;}
		private double[] _localPrimaryForceVector;
		public double[] localPrimaryForceVector {get => this._localPrimaryForceVector; set => this._localPrimaryForceVector=value;}

		public void assemblePrimaryForceVector()
		{
			/* Load per unit length size at position, size+sizeChange at position+length (fractions of the member length), at angle from the member axis.
			   Fixed-end forces by 3-point Gauss quadrature of the load times each end's displacement field (exact: the integrand is a quartic). */
			var gauss=new double[][]{new double[]{-Math.Sqrt(0.6),5.0/9},new double[]{0,8.0/9},new double[]{Math.Sqrt(0.6),5.0/9}};
			var f=new double[6];
			var half=this._length/2;
			for(var g=0;g<gauss.Length;g++)
			{
				var t=(1+gauss[g][0])/2;
				var n=this._beam.displacementShape(this._position+t*this._length);
				var q=(this._size+this._sizeChange*t)*gauss[g][1]*half*this._beam.length;
				var px=q*Math.Cos(this._angle);
				var py=q*Math.Sin(this._angle);
				f[0]-=px*n[0];
				f[1]-=py*n[1];
				f[2]-=py*n[2];
				f[3]-=px*n[3];
				f[4]-=py*n[4];
				f[5]-=py*n[5];
			}
			this.localPrimaryForceVector=f;
		}
	}
}

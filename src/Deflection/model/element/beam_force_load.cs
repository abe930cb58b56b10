using System;

namespace ixtaro.framer
{
	class beam_force_load : FrameLoad
	{
		private beam _beam;
		public beam beam {get => this._beam; set => this._beam=value;}
		private double _size;
		public double size {set => this._size=value;}
		private double _position;
		public double position {set => this._position=value;}
		private double _angle;
		public double angle {set => this._angle=value;}
		private double[] _localPrimaryForceVector;
		public double[] localPrimaryForceVector {get => this._localPrimaryForceVector; set => this._localPrimaryForceVector=value;}

		public void assemblePrimaryForceVector()
		{
			/* Fixed-end forces: minus the work of the load on each end's unit displacement field (position: fraction of the length; angle: from the member axis). */
			var n=this._beam.displacementShape(this._position);
			var px=this._size*Math.Cos(this._angle);
			var py=this._size*Math.Sin(this._angle);
			this.localPrimaryForceVector=new double[]{-px*n[0],-py*n[1],-py*n[2],
				-px*n[3],-py*n[4],-py*n[5]};
		}
	}
}

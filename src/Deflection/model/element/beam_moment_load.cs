using System;

namespace ixtaro.framer
{
	class beam_moment_load : FrameLoad
	{
		private beam _beam;
		public beam beam {get => this._beam; set => this._beam=value;}
		private double _size;
		public double size {set => this._size=value;}
		private double _position;
		public double position {set => this._position=value;}
		private double[] _localPrimaryForceVector;
		public double[] localPrimaryForceVector {get => this._localPrimaryForceVector; set => this._localPrimaryForceVector=value;}

		public void assemblePrimaryForceVector()
		{
			/* Fixed-end forces of a counter-clockwise moment at a fraction position of the length. */
			var r=this._beam.rotationShape(this._position);
			this.localPrimaryForceVector=new double[]{0,-this._size*r[1], 
				-this._size*r[2],0, -this._size*r[4],-this._size*r[5]};
		}
	}
}

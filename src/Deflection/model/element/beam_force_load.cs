/*
 * Fixed-end forces for a point load of size at a position taken as a fraction of the length. The
 * moments are scaled by the beam's length, so beam must be set first. At position 0.5 each end
 * takes half the load and a moment of ±size·L/8.
 */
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
			this.localPrimaryForceVector=new double[]{0,this._size*Math.Pow(1-this._position,2)*(1+2*this._position),(this._size*this._position*Math.Pow(1-this._position,2)*this._beam.length),
				0,this._size*Math.Pow(this._position,2)*(3-2*this._position),-(this._size*Math.Pow(this._position,2)*(1-this._position)*this._beam.length)};
		}
	}
}

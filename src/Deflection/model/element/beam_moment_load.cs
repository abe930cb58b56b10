/*
 * Holds one beam, a moment size and a position, and turns them into a six-entry local end-force
 * vector when assemblePrimaryForceVector is called.
 */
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
			// Position 0 gives [0, -1.5s, -s, 0, 1.5s, -s]; position 1 gives zero shears and end
			// moments of 2s.
			this.localPrimaryForceVector=new double[]{0,-1.5*this._size*(1-Math.Pow(this._position,2)), 
				this._size*(3*this._position-1),0, 1.5*this._size*(1-Math.Pow(this._position,2)),this._size*(3*this._position-1)};
		}
	}
}

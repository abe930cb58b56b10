/*
 * Builds fixed-end forces for a load spread over part of a beam, with zero axial entries and
 * opposite transverse and moment terms at the two ends. Positions are divided by the load's own
 * length, so a length of zero divides by zero. With position 0 the start terms vanish, and the end
 * terms become xLoad/2 and xLoad/6; a sizeChange of 1 makes xLoad half of size.
 */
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
			var xLoad=(this._size*this._sizeChange)/(1+this._sizeChange);
			var xo=this._position/this._length;
			var x1=(this._position+this._length)/this._length;
			var f1=xLoad*(x1-Math.Pow(x1,2)/2);
			var f2=xLoad*(xo-Math.Pow(xo,2)/2);
			var m1=xLoad*(Math.Pow(x1,2)/2-Math.Pow(x1,3)/3);
			var m2=xLoad*(Math.Pow(xo,2)/2- Math.Pow(xo,3)/3);
			this.localPrimaryForceVector=new double[]{0,f1-f2,m1-m2,0,f2-f1,m2-m1};
		}
	}
}

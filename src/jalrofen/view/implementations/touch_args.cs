/*
 * Carries a touch's location, velocity and mouse flag. As a struct it is copied on every
 * assignment.
 */
using jalrofen.vectors;
using jalrofen.drawing;

using jalrofen.values;

using jalrofen.app;

using jalrofen.core;


namespace jalrofen.view
{
	struct touch_args
	{
		Vector _location;
		public Vector location { get { return _location; } set { _location = value; } }
		Vector _velocity;
		public Vector velocity { get { return _velocity; } set { _velocity = value; } }
		bool _isMouse;
		public bool isMouse { set { _isMouse = value; } }
	}
	
}

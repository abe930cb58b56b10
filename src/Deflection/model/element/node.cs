/*
 * A node's place in model.nodes, not index, fixes its three slots; restraint1, restraint2 and
 * restraint3 match the x, y and moment slots.
 */
namespace ixtaro.framer
{
	class node
	{
		private int _index;
		private double _x;
		private double _y;

		public int index {set => this._index=value;}
		public double x {get => this._x; set => this._x=value;}
		public double y {get => this._y; set => this._y=value;}

		public bool restraint1=false;
		public bool restraint2=false;
		public bool restraint3=false;
	}
}

/*
 * Nodal load that the model writes into x, y and moment slots, so a later load replaces an earlier
 * one.
 */
namespace ixtaro.framer
{
	class node_force_load
	{
		private node _node;
		public node node { get => this._node; set => this._node=value;}
		private double _fx;
		public double fx { get => this._fx; set => this._fx=value;}
		private double _fy;
		public double fy { get => this._fy; set => this._fy=value;}
		private double _momz;
		public double momz {get => this._momz; set => this._momz=value;}
	}
}

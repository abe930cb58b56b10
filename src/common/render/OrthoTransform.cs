/*
 * Holds three readonly axis vectors, a readonly offset and a public Transform matrix for a view.
 */
using jalrofen.vectors;

namespace beamer.common.render {
	internal class OrthoTransform {
		private readonly Vector yaxis;
		private readonly Vector xaxis;
		private readonly Vector zaxis;
		private readonly Vector offset;

		public Matrix Transform;

		public OrthoTransform(Vector xaxis, Vector yaxis, Vector zaxis) {
		}

		private void Recompute() {
		}
	}
}

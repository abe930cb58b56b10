/*
 * A view that shows a single tier icon filling its own frame. Only tierIcon is created, added and
 * laid out. The view wires no events and ignores touches that begin, end or are cancelled.
 */
using System.Runtime.CompilerServices;
using jalrofen.view;
using jalrofen.config;
using jalrofen.extensions.system.drawing;

namespace ixsavo.view.components {
	internal class UpgradePlacementView: APortableView {
		PortableImageView tierIcon;
		PortableImageView secondTierIcon;
		PortableImageView thirdTierIcon;
		public override void create() {
			base.create();
			tierIcon = new PortableImageView();
			foreach (var tier in new [] { tierIcon }) {
				addSubview(tier);
			}
		}
		public override void wireEvents() {}
		public override void unwireEvents() {}
		public override void LayoutSubviews() {
			var r = frame;
			tierIcon.frame = r;
		}
		
		protected override void touchesBegan (touch_args args) {
		}
		
		protected override void touchesEnded (touch_args args) {
		}
		
		protected override void touchesCancelled (jalrofen.vectors.Vector location) {}
	}
}

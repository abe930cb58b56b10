using jalrofen.drawing;
using jalrofen.model;
using jalrofen.model.data;
using jalrofen.quack;
using jalrofen.threading;
using jalrofen.vectors;

namespace jalrofen.view
{
	class PortableDraggableTouchContainer : PortableGroupView
	{
		IPortableView lastInteracted;

		protected override void touchesBegan(touch_args args)
		{
			subviews.filter((IPortableView subview) => 
				{
					var locationInView = subview.locationInView(new Vector(args.location[0]));
					return locationInView[0] && subview.parentScrollView == null;
				}).forEver((IPortableView subview, Vector locationInView) =>
				{
					subview.touchesBegan(args.with((args1) => { args1.location = subview.coords(new Vector(args.location[0])).asArray(); }));
				},(IPortableView subview, Vector locationInView) => {
					subview.touchesBegan(args.with((args1) => { args1.location = new float?[0]; }));
				});
		}

		protected override void touchesMoved(touch_args args)
		{
			subviews.filter((IPortableView subview) => 
				{
					var locationInView = subview.locationInView(new Vector(args.location[0]));
					return locationInView[0] && subview.parentScrollView == null;
				}).forEver((IPortableView subview, Vector locationInView) =>
				{
					subview.touchesMoved(args.with((args1) => { args1.location = subview.coords(new Vector(args.location[0])).asArray(); }));
				},(IPortableView subview, Vector locationInView) => {
					subview.touchesMoved(args.with((args1) => { args1.location = new float?[0]; }));
				});
		}

		public override void TouchesEnded(touch_args args)
		{
			subviews.filter((IPortableView subview) => 
				{
					var locationInView = subview.locationInView(new Vector(args.location[0]));
					return locationInView[0] && subview.parentScrollView == null;
				}).forEver((IPortableView subview, Vector locationInView) =>
				{
					subview.TouchesEnded(args.with((args1) => { args1.location = subview.coords(new Vector(args.location[0])).asArray(); }));
				},(IPortableView subview, Vector locationInView) => {
					subview.TouchesEnded(args.with((args1) => { args1.location = new float?[0]; }));
				});
		}

		protected override void touchesCancelled(touch_args args)
		{
			subviews.filter((IPortableView subview) => 
				{
					var locationInView = subview.locationInView(new Vector(args.location[0]));
					return locationInView[0] &&  subview.parentScrollView == null;
				}).forEver((IPortableView subview, Vector locationInView) =>
				{
					subview.touchesCancelled(args.with((args1) => { args1.location = subview.coords(new Vector(args.location[0])).asArray(); }));
				},(IPortableView subview, Vector locationInView) => {
					subview.touchesCancelled(args.with((args1) => { args1.location = new float?[0]; }));
				});
		}
	}
}

using jalrofen.drawing;
using jalrofen.model;
using jalrofen.model.data;
using jalrofen.quack;
using jalrofen.threading;
using jalrofen.vectors;

namespace jalrofen.view
{
	/// <summary>
	/// Hands each touch on to every subview. A subview under the touch gets it in its own
	/// coordinates; the others get no location.
	/// </summary>
	class PortableDraggableTouchContainer : PortableGroupView
	{
		IPortableView lastInteracted;

		protected override void touchesBegan(touch_args args)
		{
			forEachSubview(args, (subview, subviewArgs) => subview.TouchesBegan(subviewArgs));
		}

		protected override void touchesMoved(touch_args args)
		{
			forEachSubview(args, (subview, subviewArgs) => subview.TouchesMoved(subviewArgs));
		}

		public override void TouchesEnded(touch_args args)
		{
			forEachSubview(args, (subview, subviewArgs) => subview.TouchesEnded(subviewArgs));
		}

		protected override void touchesCancelled(touch_args args)
		{
			forEachSubview(args, (subview, subviewArgs) => subview.TouchesCancelled(subviewArgs));
		}

		/// <summary>
		/// Hands the touch on to each subview: the subviews under it (unless a scroll view holds this one, and
		/// takes the drags) get it in their own coordinates, the others get it with no location.
		/// </summary>
		void forEachSubview(touch_args args, System.Action<IPortableView, touch_args> touch)
		{
			var location = args.location;
			var inScrollView = parentScrollView() != null;
			// Walks a copy of subviews, so a handler that adds or removes subviews does not
			// disturb the loop.
			foreach (var subview in subviews.ToArray())
			{
				// touch_args is a struct, so each subview's copy takes its own location and args
				// stays as it was.
				var subviewArgs = args;
				var f = subview.frame;
				// Edges count as inside. A point on a shared border reaches both neighbours, and
				// lastInteracted ends on the later one.
				if (location != null && !inScrollView && location.x >= f.x && location.y >= f.y && location.x <= f.x + f.width && location.y <= f.y + f.height)
				{
					// With a frame at (10, 20), a touch at (15, 30) arrives as (5, 10).
					subviewArgs.location = new Vector(location.x - f.x, location.y - f.y);
					lastInteracted = subview;
				}
				else
				{
					subviewArgs.location = null;
				}
				touch(subview, subviewArgs);
			}
		}

		/// <summary>
		/// The nearest scroll view that holds this view, if any.
		/// </summary>
		PortableScrollView parentScrollView()
		{
			for (var v = superview(); v != null; v = v.superview())
			{
				if (v is PortableScrollView scrollView)
					return scrollView;
			}
			return null;
		}
	}
}

/*
 * Lets a group of portable views stand in for a native view by mapping INativeView calls onto the
 * portable tree. Native subviews are the portable subviews that are also native views. Added
 * native views are kept only if they are portable. Animating and measuring flags are passed down
 * to each subview's wrapped native view. The native lifecycle, event and haptic calls do nothing.
 */
using jalrofen.drawing;
using jalrofen.vectors;

namespace jalrofen.view
{
	class PortablePolyfillView : PortableGroupView, IWannaBeNativeView, HeadlessCompatibleView, INativeView
	{
		string _id;
		public string id
		{
			set
			{
				_id = value;
			}
		}

		string _viewType;
		public string viewType
		{
			set
			{
				_viewType = value;
			}
		}

		bool _needsLayout;
		public bool needsLayout
		{
			set
			{
				_needsLayout = value;
			}
		}

		bool _needsRedraw;
		public bool needsRedraw
		{
			set
			{
				_needsRedraw = value;
			}
		}

		[Weak]
		IPortableView _portableView;
		public IPortableView portableView
		{
			get
			{
				return _portableView;
			}
			set
			{
				_portableView = value;
			}
		}

		public INativeView wrappedNativeView
		{
			get;
		}

		/// <summary>
		/// Only subviews that are IWannaBeNativeView with a non-null wrapped native view receive
		/// the flag; all others are skipped.
		/// </summary>
		public bool isAnimating
		{
			set
			{
				foreach (var subview in subviews)
				{
					if (subview is IWannaBeNativeView)
					{
						var nv = ((IWannaBeNativeView)subview).wrappedNativeView;
						if (nv != null)
						{
							nv.isAnimating = value;
						}
					}
				}
			}
		}

		public bool isMeasuring
		{
			set
			{
				foreach (var subview in subviews)
				{
					if (subview is IWannaBeNativeView)
					{
						var nv = ((IWannaBeNativeView)subview).wrappedNativeView;
						if (nv != null)
						{
							nv.isMeasuring = value;
						}
					}
				}
			}
		}

		public bool hidden
		{
			get
			{
				return isHidden;
			}
			set
			{
				base.hidden = value;
			}
		}
		/// <summary>
		/// OfType filters the list, so subviews that are not native views are left out.
		/// </summary>
		INativeView[] INativeView.subviews
		{
			get
			{
				return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OfType<INativeView>(subviews));
			}
		}

		public INativeView nativeSuperview
		{
			get
			{
				// This is null when there is no superview or when the superview is not a native
				// view.
				return superview() as INativeView;
			}
		}

		public bool userInteractionEnabled
		{
			set
			{
				nativeView.userInteractionEnabled = value;
			}
		}

		public double cornerRadius
		{
			set
			{
				nativeView.cornerRadius = value;
			}
		}

		public bool acceptKeyboardEvents
		{
			set
			{
				
			}
		}

		void INativeView.create()
		{

		}

		public void addSubviews(INativeView[] views)
		{
			// Native views that are not portable views are dropped from the array before adding.
			addSubviews(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OfType<IPortableView>(views)));
		}

		public void removeSubview(INativeView view)
		{
			if (view is IPortableView portable)
				removeSubview(portable);
		}

		void INativeView.wireEvents()
		{

		}

		void INativeView.unwireEvents()
		{

		}

		public void performHapticFeedback()
		{

		}

		/// <summary>
		/// This override does nothing and does not call the base, so the base teardown is not run.
		/// </summary>
		public override void destroy()
		{

		}
	}
}

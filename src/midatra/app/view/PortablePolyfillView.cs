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
			set
			{
				_portableView = value;
			}
		}

		public INativeView wrappedNativeView
		{
			get;
		}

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
			set
			{

			}
		}
		INativeView[] INativeView.subviews
		{
			get;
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

		}

		public void removeSubview(INativeView view)
		{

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

		public override void destroy()
		{

		}
	}
}

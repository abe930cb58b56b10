using System;
using jalrofen.app;

using jalrofen.vectors;


namespace jalrofen.view
{
	class PortableVerticalScrollView : APortableView<INativeScrollView> , PortableScrollView
	{
		private bool _isDocument;
		public bool isDocument { set{this.foreachNativeView(auguments, (_, vargs) => interceptForNativeOnly(()=> vargs._nativeView.isDocument = value, value));
		}}
		
		public bool adjustForKeyboard { set{this.foreachNativeView(auguments, (_, vargs) =>interceptForNativeOnly(()=>vargs._nativeView.adjustForKeyboard = value, value));
		}}
		
		private Action<IPortableView> _scrolled;
		public Action<IPortableView> Scrolled { set{
				this.foreachNativeView(auguments, (_, vargs) => {
				_scrolled = value;
				vargs._nativeView.Scrolled = delegate(IPortableView sender){
					OffsetY = sender.OffsetY;
					invalidate();
					
					_scrolled(sender);
				};
			});
		}}
		
		public Vector contentSize { set{this.foreachNativeView(auguments, (_, vargs) => vargs._nativeView.contentSize = value);}
		}

	}
}

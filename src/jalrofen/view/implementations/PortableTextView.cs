using System;
using jalrofen.app;
using jalrofen.drawing;

namespace jalrofen.view
{
	class PortableTextView : APortableView<INativeTextView> , LabelView
	{
		private Action<string> _onValueChanged;
		public string Text { set{this.foreachNativeView(auguments, (_, vargs) => {vargs.setValueOnAllArgs(value); vargs._nativeView.Text = value;});}
		}
		
		public color TextColor { set{this.foreachNativeView(auguments, (_, vargs) => vargs._nativeView.TextColor = value);}
		}
		
		public Font Font { set{this.foreachNativeView(auguments, (_, vargs) => vargs._nativeView.Font = value);}
		}
		
		public string placeholder { set{this.foreachNativeView(auguments, (_, vargs) => vargs._nativeView.Placeholder = value);}
		}
		
		public color placeholderColor { set{this.foreachNativeView(auguments, (_, vargs) => vargs._nativeView.PlaceholderColor = value);}
		}
		
		public bool editable { set{this.foreachNativeView(auguments, (_, vargs) => vargs._nativeView.Editable = value);}
		}
		
		public Action<string> onValueChanged { set{this._onValueChanged = value;}
		}
	}
}

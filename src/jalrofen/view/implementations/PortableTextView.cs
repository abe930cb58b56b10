using System;
using jalrofen.app;
using jalrofen.drawing;

namespace jalrofen.view
{
	class PortableTextView : APortableView<INativeTextView> , LabelView
	{
		private Action<string> _onValueChanged;
		/// <summary>
		/// _text is recorded here so that blurring after setting the same text fires nothing.
		/// </summary>
		public string Text { set{this.foreachNativeView(auguments, (_, vargs) => {_text = value; vargs.setValueOnAllArgs(value); vargs._nativeView.text = value;});}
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
		
		string _text;
		/// <summary>
		/// Changed only by emitFocused and emitBlurred.
		/// </summary>
		bool _hasFocus;
		/// <summary>
		/// Whether the user is editing the text.
		/// </summary>
		public bool hasFocus { get{return _hasFocus;} }
		
		/// <summary>
		/// The user started editing the text.
		/// </summary>
		public void emitFocused(){
			_hasFocus = true;
		}
		
		/// <summary>
		/// The user stopped editing the text: onValueChanged gets the text if it changed.
		/// </summary>
		public void emitBlurred(){
			_hasFocus = false;
			// The native text is read once at blur, so a whole editing session yields at most one
			// onValueChanged.
			var value = nativeView.text;
			if (value == _text)
				return;
			_text = value;
			if (_onValueChanged != null)
				_onValueChanged(value);
		}
	}
}

using System;
using jalrofen.app;
using jalrofen.drawing;

namespace jalrofen.view
{
	class PortableTextBox : APortableView<INativeTextBox> , LabelView
	{
		private Action<string> _onValueChanged;
		/// <summary>
		/// _text is recorded here so that a later emitValueChanged with the same text does not
		/// reach onValueChanged.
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
		
		public Action<string> onValueChanged { set{this._onValueChanged = value;}
		}
		
		string _text;
		/// <summary>
		/// The user edited the text: onValueChanged gets it if it changed.
		/// </summary>
		public void emitValueChanged(string value){
			// Text equal to the last one set or emitted fires nothing, so setting Text does not
			// echo back.
			if (value == _text)
				return;
			_text = value;
			if (_onValueChanged != null)
				_onValueChanged(value);
		}

		/// <summary>
		/// Drawn with the views around it (an export of the screen): its text; on screen the native box shows it.
		/// </summary>
		public override void paint(IGraphics g){
			if (_text != null)
				g.DrawString(_text, new Font("", 14, FontStyle.Bold, null), new SolidBrush(colors.Black), 0, 0);
			base.paint(g);
		}

	}
}

using jalrofen.drawing;
using jalrofen.model;
using jalrofen.config;

namespace jalrofen.view
{
	class PortableLabelView : APortableView<INativeLabel>, LabelView, IPortableView
	{
    	public string Text
    	{
    		set
    		{
    			// Each setter calls create after its change, so the native label gets the settings
    			// in the order the setters run.
    			async(() =>
    			{
    				nativeView.setText(value);
    				nativeView.create();
    			});
    		}
    	}
    	public color TextColor
    	{
    		set
    		{
    			async(() =>
    			{
					nativeView.setTextColor(value);
					nativeView.create();
    			});
    		}
    	}
    	public Font Font
    	{
    		set
    		{
    			async(() =>
    			{        	
    				nativeView.setFont(value);
    				nativeView.create();
    			});
    		}
    	}
    	public PTextAlignment TextAlignment
    	{
    		set
    		{
    			async(() =>
    			{
    				nativeView.setTextAlignment(value);
    				nativeView.create();
    			});
    		}
    	}
    	public bool AdjustsFontSizeToFitWidth
    	{
    		set
    		{
    			async(() =>
    			{
    				nativeView.setAdjustsFontSizeToFitWidth(value);
    				nativeView.create();
    			});
    		}
    	}

		public PortableLabelView() { }

		/// <summary>A label for a view's native container (the library's cells): it is placed there when the view adds it.</summary>
		public PortableLabelView(INativeView container) { }

		// The text and font as the library's cells set them.
		public string text { set { Text = value; } }
		public Font font { set { Font = value; } }

		// The label's text style and its content shown in that style (the settings screen's labels).
		public text_style stylesheet;

		string textContent_;
		/// <summary>Shows the text in the label's style, once the label has its native view.</summary>
		public string textContent
		{
			get => textContent_;
			set
			{
				textContent_ = value;
				// The style is read at assignment time, so a stylesheet set later does not restyle
				// this text.
				var style = stylesheet;
				foreachNativeView(auguments, (_, __) =>
				{
					// A style with no size leaves the current font, colour and alignment alone,
					// and only the text is set.
					if (style.size > 0)
					{
						Font = new Font(style.font, style.size);
						TextColor = style.color;
						// Only LEFT_TOP aligns left; every other anchor centres the text.
						TextAlignment = style.alignment == anchor.LEFT_TOP ? PTextAlignment.left : PTextAlignment.center;
					}
					Text = value;
				});
			}
		}
    }
}

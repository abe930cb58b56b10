using jalrofen.drawing;
using jalrofen.model;

namespace jalrofen.view
{
	partial class PortableLabelView : APortableView<INativeLabel>, LabelView, IPortableView
	{
    	public string Text
    	{
    		set
    		{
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
    }
}

using jalrofen.packing.data;
using jalrofen.drawing;
using jalrofen.model;

namespace jalrofen.view
{
	class PortableImageView : APortableView
	{
		Bitmap _image;
    	public Bitmap image
    	{
    		set
    		{
				_image = value;
				graph.viewFor(cid).setNeedsDisplay();
    		}
    	}

        public override void paint(IGraphics g)
        {
        	g.drawImage(_image, bounds, InterpolationMode.Bilinear);
        	base.paint(g);
        }
	}
}

/*
 * Draws a bitmap stretched to fill the view's frame, and repaints whenever a new image is
 * assigned.
 */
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
				invalidate();
    		}
    	}

        public override void paint(IGraphics g)
        {
        	// The image is drawn before base.paint, so anything the base paints appears on top.
        	g.DrawImage(_image, new rectangle(0, 0, frame.Width, frame.Height));
        	base.paint(g);
        }
	}
}

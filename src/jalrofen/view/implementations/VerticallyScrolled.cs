/*
 * Hosts one view of type T inside a vertical scroll view. On each layout it sizes that view to the
 * scroll view's width and its own measured height, and that height becomes the content height.
 */
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.values;

namespace jalrofen.view
{
	class VerticallyScrolled<T> : PortableVerticalScrollView where T:IPortableView
	{
		private T _context;
		
		protected T view { set { _context = value; } }
		
		public void setView(T view)
		{
			this.view = view;
			this._context.offsetY = 0;
		}
		
		public override void LayoutSubviews ()
		{
			base.LayoutSubviews ();
			
			if(_context == null)return;
			
			var frame = this.frame;
			var frameSrc = frame.size;
			// Only the width is kept, and the height is zeroed before the view measures itself.
			frameSrc.height = 0;
			
			var newSize = this._context.size(frameSrc, this, this._context.offsetY);
			this._context.frame = new rectangle(0,0, frame.size.width, newSize.height);
			this._context.size = this._context.frame.size;
			this.contentSize = new Vector(0, newSize.height);
			
		}
	}
}

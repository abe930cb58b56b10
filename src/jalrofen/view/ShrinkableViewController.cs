/*
 * Adjusts a frame from a vertical scroll offset. Inside the shrink range the frame moves up and
 * grows by the offset; outside it, a latched flag applies the previous offset instead.
 */
using jalrofen.drawing;

namespace jalrofen.view
{
	class ShrinkableViewController
	{
		public rectangle frame;
		private double maxHeight;
		
		private double splitSize{ set{
				rectangle top = frame;
				top.origin.y += value;
				top.size.height -= value;
				frame = top;
			}}
			
			
			double _startContentOffsetY;
			bool shrinkLimitReached = false;
			
			public void updateForNoScrolling(rectangle _frame){
				frame = _frame;
				
				shrinkLimitReached = false;
				_startContentOffsetY = 0;
			}
			
			public void updateForScrollOffset(double offsetY, rectangle _frame, double maxHeight, double minHeight)
			{
				// With maxHeight 200 and minHeight 50, an offset of 30 gives origin.y −30 and
				// height +30. An offset of 150 or more latches the limit until an offset below
				// zero arrives.
				if(shrinkLimitReached == false && offsetY > 0 && offsetY < maxHeight - minHeight)
				{
					frame = _frame;
					frame.origin.y -= offsetY;
					frame.size.height += offsetY;
				}
				else{
					shrinkLimitReached = true;
					frame = _frame;
					splitSize = _startContentOffsetY;
					
					if(offsetY < 0){
						shrinkLimitReached = false;
						
					}
				}
				
				_startContentOffsetY = offsetY;
			}
	}
}

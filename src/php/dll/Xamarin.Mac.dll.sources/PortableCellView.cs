namespace jalrofen.view
{
	using System;
	using System.Diagnostics;
	using jalrofen.util;
	using jalrofen.drawing;
	using jalrofen.config;
	using jalrofen.xrpc;

	internal class PortableCellView : PortableStrongReferenceView<INativeCellView>
	{
		public string Text
		{
			set
			{
				async(() => {
					nativeView.text = value;
				});
			}
		}
		
		public string DetailText
		{
			set
			{
				async(() => {
					nativeView.detailText = value;
				});
			}
		}

		public color TextColor
		{
			set
			{
				async(() => {
					nativeView.textColor = value;
				});
			}
		}
		
		public color DetailTextColor
		{
			set
			{
				async(() => {
					nativeView.detailTextColor = value;
				});
			}
		}
		
		public Font Font
		{
			set
			{
				async(() => {
					nativeView.font = value;
				});
			}
		}
		
		public Font DetailFont
		{
			set
			{
				async(() => {
					nativeView.detailFont = value;
				});
			}
		}
		
		public bool AdjustsFontSizeToFitWidth
		{
			set
			{
				async(() => {
					nativeView.adjustsFontSizeToFitWidth = value;
				});
			}
		}
		
		public override void create()
		{
			base.create();
		}
	}
}

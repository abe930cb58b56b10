namespace jalrofen.view
{
	using System;
	using System.Diagnostics;
	using jalrofen.util;
	using jalrofen.drawing;
	using jalrofen.config;
	using jalrofen.xrpc;

	internal partial class PortableCellView : PortableStrongReferenceView<INativeCellView>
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
		
		/// <summary>What a click and a double click (a second click within half a second) on the cell do; whether it shows as selected.</summary>
		public Action onClick;
		public Action onDoubleClick;
		public bool isselected { get { return isSelected; } set { isSelected = value; invalidate(); } }

		DateTime lastClick;

		public override void trigger()
		{
			var now = DateTime.UtcNow;
			if (onDoubleClick != null && (now - lastClick).TotalSeconds < 0.5)
				onDoubleClick();
			else if (onClick != null)
				onClick();
			lastClick = now;
			base.trigger();
		}

		public override void create()
		{
			base.create();
		}

		/// <summary>Told of each cell made after this one (generate).</summary>
		public Action<PortableCellView> onGenerate { get; set; }

		/// <summary>A new cell like this one (like()), for a list whose cellGenerator this is.</summary>
		public PortableCellView generate()
		{
			var cell = like();
			onGenerate?.Invoke(cell);
			return cell;
		}

		/// <summary>A new cell of this one's class; a class with settings of its own copies them.</summary>
		protected virtual PortableCellView like() => (PortableCellView)Activator.CreateInstance(GetType());
	}
}

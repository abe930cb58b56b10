namespace jalrofen.view
{
	/// <summary>How a round button is drawn: secondary buttons show their text on the view's own background.</summary>
	enum RoundButtonUIMode { secondary }

	class RoundButtonUISettings
	{
		public RoundButtonUIMode mode;
		public string text;
	}

	partial class RoundButtonUIViewEx
	{
		RoundButtonUISettings _setting;

		public RoundButtonUISettings setting
		{
			get { return _setting; }
			set
			{
				_setting = value;
				Text = value?.text;
				if (value?.mode == RoundButtonUIMode.secondary) BackgroundColor = jalrofen.drawing.colors.Transparent;
			}
		}
	}
}

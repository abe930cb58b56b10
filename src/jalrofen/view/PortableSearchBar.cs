using System;
using jalrofen.drawing;
using jalrofen.value;
using jalrofen.vectors;

namespace jalrofen.view
{
	class PortableSearchBar : APortableView<INativeSearchBar>
	{
		System.Action<string> _searchTextChanged;
		public System.Action<string> searchTextChanged
		{
			set
			{
				_searchTextChanged = value;
			}
		}

		// Tells the listener the text searched for (the native field calls it on each edit).
		internal void emitSearchTextChanged(string text) => _searchTextChanged?.Invoke(text);

		/// <summary>The bar's height, as a search field stands (the panels lay it out at this height).</summary>
		public double height => 32;

		/// <summary>
		/// None of these setters keeps its value here; each value goes only to the native bar, so
		/// there are no getters.
		/// </summary>
		public color foregroundColor
		{
			set
			{
				async(() =>
				{
					nativeView.setForegroundColor(value);
				});
			}
		}

		public color placeholderColor
		{
			set
			{
				async(() =>
				{		
					nativeView.setPlaceholderColor(value);
				});
			}
		}

		public string placeholderText
		{
			set
			{
				async(() =>
				{		
					nativeView.setPlaceholderText(value);
				});
			}
		}

		public string text
		{
			set
			{
				async(() =>
				{		
					nativeView.setText(value);
				});
			}
		}
	}
}

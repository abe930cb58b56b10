/*
 * Builds a number one digit at a time in a NumberModel: the sign, the whole digits and the
 * optional decimal digits, along with whether new digits go before or after the separator.
 * initialize rebuilds the model by replaying a decimal's text through append. backspace and clear
 * undo that state. A null decimalPart means no separator was typed; an empty list means one was
 * typed with no decimals yet.
 */
using System.Collections.Generic;


namespace ixsavo.view.numpad
{
	internal class NumberController
	{
		/// <summary>
		/// Counts whole and decimal digits together; append drops any digit beyond this.
		/// </summary>
		internal const int MAX_DIGITS = 12;

		internal readonly NumberModel model = new NumberModel();
		private EditingState editingState;

		/// <summary>Whether digits typed go after the separator.</summary>
		internal bool isEditingDecimals => editingState == EditingState.Fractional;

		public void initialize(decimal value)
		{
			clear();
			// Invariant culture gives '.' and '-', which the loop expects; e.g. -12.50m yields
			// "-12.50": sign negative, digits 1 and 2, separator, then 5 and 0.
			var s = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			int i = 0;
			if(s.StartsWith("-", System.StringComparison.CurrentCulture))
			{
				model.isPositive = false;
				i++;
			}
			else
			{
				model.isPositive = true;
			}
			string post;
			while (i < s.Length && s[i] != '.')
			{
				append(Digit.ParseString(s.Substring(i, 1)));
				i++;
			}
			if(i < s.Length)
			{
				append(Digit.Separator);
				i++;
				while (i < s.Length)
				{
					post = s.Substring(i, 1);
					append(Digit.ParseString(post));
					i++;
				}
			}
		}

		public void flipSign()
		{
			model.isPositive = !model.isPositive;
		}

		public void append(Digit d)
		{
			// A second separator adds nothing; it only moves editing back into the decimals if
			// backspace had left them.
			if (d == Digit.Separator)
			{
				//if is floating and editing whole, flip state
				if (model.decimalPart != null && editingState == EditingState.Whole)
				{
					editingState = EditingState.Fractional;
				}

				//set decimal part state
				if (model.decimalPart == null)
				{
					model.decimalPart = new List<Digit>();
					editingState = EditingState.Fractional;
				}
			}
			else
			{
				//only allow up to max digits
				if (model.wholePart.Count
				    + (model.decimalPart != null ? model.decimalPart.Count : 0)
				    >= MAX_DIGITS)
				{
					return;
				}

				//Add digit at current edit location
				switch (editingState)
				{
					case EditingState.Whole:
						model.wholePart.Add(d);
						break;
					case EditingState.Fractional:
						model.decimalPart.Add(d);
						break;
				}
			}
		}

		public void addDecimalSeparator()
		{
			append(Digit.Separator);
		}

		public void backspace()
		{
			// With no decimals left, backspace only returns to the whole part; decimalPart stays
			// an empty list rather than null.
			if(editingState == EditingState.Fractional)
			{
				if(model.decimalPart.Count == 0)
				{
					editingState = EditingState.Whole;
				}
				else
				{
					model.decimalPart.RemoveAt(model.decimalPart.Count - 1);
				}
			}
			else if(editingState == EditingState.Whole)
			{
				if (model.wholePart.Count > 0)
				{
					model.wholePart.RemoveAt(model.wholePart.Count - 1);
				}
			}
		}

		public void clear()
		{
			editingState = EditingState.Whole;
			model.isPositive = true;
			model.wholePart.Clear();
			model.decimalPart = null;
		}

		private void trimTrailingZeros(List<Digit> digits)
		{
			for(var index = digits.Count - 1; index >= 0; index--)
			{
				var d = digits[index];
				if(d == Digit.Zero)
				{
					digits.RemoveAt(index);
				}
				else
				{
					break;
				}
			}
		}

		private enum EditingState
		{
			Whole = 0,
			Fractional = 1
		}
	}
}

using System;
using jalrofen.app;
using jalrofen.numerics;


namespace ixsavo.view.numpad
{
	internal class NumpadState
	{
		private readonly NumberController _controller = new NumberController();
		private unit_info? _units;
		private string _semantic;
		private value_with_units? _minValue;
		private value_with_units? _maxValue;
		private bool _minValueIsExclusive;
		private Func<value_with_units, bool> _onValidate;
		private bool _isNull;

		public NumberController controller
		{
			get => _controller;
		}

		public unit_info? units
		{
			get => _units;
			set => _units = value;
		}

		public string semantic
		{
			set => _semantic = value;
		}

		public value_with_units? MinValue
		{
			get => _minValue;
			set => _minValue = value;
		}

		public bool minValueIsExclusive
		{
			set => _minValueIsExclusive = value;
		}

		public value_with_units? MaxValue
		{
			get => _maxValue;
			set => _maxValue = value;
		}

		public Func<value_with_units, bool> onValidate
		{
			set => _onValidate = value;
		}

		public bool isNull
		{
			get => _isNull;
			private set => _isNull = value;
		}

		public value_with_units? value
		{
			set
			{
				if (value == null)
				{
					isNull = true;
				}
				else
				{
					isNull = false;
					// The state's units win over the value's own. The number typed is value ×
					// denominator ÷ numerator of their reference conversion. The decimal cast
					// throws OverflowException for NaN, infinity or numbers out of decimal range.
					var factor = (_units ?? value.Value.units).data.Value.ReferenceConversion;
					_controller.initialize((decimal)(value.Value.value * factor.denominator / factor.numerator));
				}
			}
		}

		public void setValue(decimal _value)
		{
			isNull = false;
			// Requires units to be set; Value on a null unit throws InvalidOperationException.
			value = new value_with_units((double)_value, _units.Value);
		}

		public void setValue(double _value)
		{
			isNull = false;
			value = new value_with_units(_value, _units.Value);
		}

		public value_with_units? ComputedValueWithUnits
		{
			get
			{
				if (isNull)
				{
					return null;
				}
				else
				{
					// Digits 1,2 then 5 give 12 + 0.5 = 12.5. The sign is applied last, so "-"
					// alone gives 0. Requires units to be set.
					decimal wholePartValue = 0;
					foreach (var d in _controller.model.wholePart)
					{
						wholePartValue = wholePartValue * 10 + d.value;
					}

					decimal decimalPartValue = 0, weight = 0.1M;
					if (_controller.model.decimalPart != null)
					{
						foreach (var d in _controller.model.decimalPart)
						{
							decimalPartValue += d.value * weight;
							weight /= 10;
						}
					}

					decimal amount = wholePartValue + decimalPartValue;
					if (!_controller.model.isPositive)
					{
						amount *= -1.0M;
					}

					return new value_with_units((double)amount, _units.Value);
				}
			}
		}

		/// <summary>
		/// Copies units, limits and validation only. The typed digits and decimals are left to the
		/// caller, as Clone does.
		/// </summary>
		public void setValuesFrom(NumpadState copy)
		{
			_units = copy._units;
			semantic = copy._semantic;
			_minValue = copy._minValue;
			minValueIsExclusive = copy._minValueIsExclusive;
			_maxValue = copy._maxValue;
			isNull = copy.isNull;
			_onValidate = copy._onValidate;
		}

		// What the numpad view (NumpadEditPortableView) edits: the typed number in the state's units.
		/// <summary>The number typed, in <see cref="units"/>; setting it starts the typing anew from that number.</summary>
		public decimal Number
		{
			get
			{
				decimal number = 0;
				foreach (var d in _controller.model.wholePart)
					number = number * 10 + d.value;
				decimal weight = 0.1M;
				if (_controller.model.decimalPart != null)
					foreach (var d in _controller.model.decimalPart)
					{
						number += d.value * weight;
						weight /= 10;
					}
				return _controller.model.isPositive ? number : -number;
			}
			set
			{
				if (!isNull && value == Number)
					return; // the same number: the digits stay as typed (a trailing separator or zeros)
				// initialize clears first, so sign, digits and separator come from value alone.
				// For example, 2.50m types "2.50".
				isNull = false;
				_controller.initialize(value);
			}
		}

		/// <summary>Changes the typed number's sign.</summary>
		public void FlipSign()
		{
			_controller.flipSign();
		}

		/// <summary>Whether the typed number has a decimal separator.</summary>
		public bool decimalSeparatorHasBeenPressed
		{
			// After Back past the separator the list is empty and editing is in the whole part, so
			// this reads false.
			get => _controller.model.decimalPart != null && (_controller.model.decimalPart.Count > 0 || _controller.isEditingDecimals);
			set
			{
				// Setting false only drops a trailing '.': "12." becomes "12", while "12.5" stays
				// as it is.
				if (value)
					_controller.addDecimalSeparator();
				else if (typedText.EndsWith(".", StringComparison.Ordinal))
					retype(typedText.TrimEnd('.'));
			}
		}

		/// <summary>How many digits may follow the separator (null: up to the numpad's limit).</summary>
		public int? decimals;

		/// <summary>Types a digit (or the separator, or Back); false if the typed number did not change.</summary>
		public bool addOrUpdateDigit(Digit d)
		{
			// Comparing the text before and after catches every refusal: the decimals limit, a
			// full number, or a repeated separator. Back and the separator skip the decimals
			// limit.
			var before = typedText;
			if (d == Digit.Back)
				_controller.backspace();
			else if (d != Digit.Separator && decimals != null && _controller.model.decimalPart != null && _controller.model.decimalPart.Count >= decimals.Value)
				return false;
			else
				_controller.append(d);
			// Cleared even when nothing changed.
			isNull = false;
			return typedText != before;
		}

		/// <summary>Types the decimal separator; false if it was there already.</summary>
		public bool pressDecimalSeparator()
		{
			// Zero decimals refuse the separator. Null places no limit of its own.
			if (decimals == 0)
				return false;
			return addOrUpdateDigit(Digit.Separator);
		}

		/// <summary>Takes the typed text as it stands: typing goes on at its end (in the decimals if it has a separator).</summary>
		public void resetHistory()
		{
			// Rebuilding from the text settles the editing state. "12" left with an empty decimal
			// list after Back becomes a plain whole number.
			retype(typedText);
		}

		void retype(string text)
		{
			// clear sets the sign positive, so each '-' flips it. Every other character goes
			// through append, so MAX_DIGITS still holds.
			_controller.clear();
			foreach (var c in text)
			{
				if (c == '-')
					_controller.flipSign();
				else
					_controller.append(Digit.ParseString(c.ToString()));
			}
		}

		/// <summary>A copy: the same units, limits and typed text.</summary>
		public NumpadState Clone()
		{
			// decimals is copied apart, since setValuesFrom leaves it out. The digits are retyped
			// into the copy's own controller, not shared.
			var copy = new NumpadState();
			copy.setValuesFrom(this);
			copy.decimals = decimals;
			copy.retype(typedText);
			return copy;
		}

		/// <summary>The number as typed: sign, whole digits, separator and decimal digits.</summary>
		public string typedText
		{
			get
			{
				var m = _controller.model;
				// A negative number with no digits reads "-". Whole 1,2 and decimal 5, negative,
				// read "-12.5". A separator with no decimals reads "12.".
				var text = new System.Text.StringBuilder(m.isPositive ? "" : "-");
				foreach (var d in m.wholePart)
					text.Append(d.value);
				if (decimalSeparatorHasBeenPressed)
				{
					text.Append('.');
					foreach (var d in m.decimalPart)
						text.Append(d.value);
				}
				return text.ToString();
			}
		}

		/// <summary>Why the number may not be taken (null: it may): below the minimum, above the maximum, or refused by <see cref="onValidate"/>.</summary>
		public string validationError
		{
			get
			{
				var v = ComputedValueWithUnits;
				if (v == null)
					return null;
				// The raw numbers are compared without unit conversion. An exclusive minimum
				// refuses a value equal to it; the maximum lets an equal value pass. The checks
				// run in order: min, max, then onValidate.
				if (_minValue != null && (_minValueIsExclusive ? v.Value.value <= _minValue.Value.value : v.Value.value < _minValue.Value.value))
					return "min";
				if (_maxValue != null && v.Value.value > _maxValue.Value.value)
					return "max";
				if (_onValidate != null && !_onValidate(v.Value))
					return "invalid";
				return null;
			}
		}

		/// <summary>A state showing the value, in its display units.</summary>
		public static NumpadState fromVwu(value_with_units v)
		{
			// Units are set before the value, so the setter converts into the display units.
			var state = new NumpadState { units = v.displayUnits ?? v.units };
			state.value = v;
			return state;
		}

		/// <summary>A state with no value.</summary>
		public static NumpadState unavailable() => new NumpadState { value = null };

		// The value a state holds, as the load editor writes an input's value to its load (LoadEditView).
		/// <summary>The value the state holds, shown in the state's units.</summary>
		public static implicit operator value_with_units(NumpadState state)
		{
			// Throws InvalidOperationException for a state holding no value.
			var v = state.ComputedValueWithUnits.Value;
			return new value_with_units(v.value, v.units, state.units);
		}
	}
}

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
			set => _units = value;
		}

		public string semantic
		{
			set => _semantic = value;
		}

		public value_with_units? MinValue
		{
			set => _minValue = value;
		}

		public bool minValueIsExclusive
		{
			set => _minValueIsExclusive = value;
		}

		public value_with_units? MaxValue
		{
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
					var factor = (_units ?? value.Value.units).data.Value.ReferenceConversion;
					_controller.initialize((decimal)(value.Value.value * factor.denominator / factor.numerator));
				}
			}
		}

		public void setValue(decimal _value)
		{
			isNull = false;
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
	}
}

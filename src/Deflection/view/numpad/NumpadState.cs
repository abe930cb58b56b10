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
				}
			}
		}

		public void setValue(decimal _value)
		{
			isNull = false;
			value = new value_with_units(_value, _units.Value);
		}

		public void setValue(double _value)
		{
			isNull = false;
			value = new value_with_units((decimal)_value, _units.Value);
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
					var wholePartValue = 0;
					jalrofen.numerics.Math.ForEach(_controller.model.wholePart, (d, i) =>
						{
							wholePartValue += d.value * (int)jalrofen.numerics.Math.Ten4D(i);
						});

					var decimalPartValue = 0.0D;
					if (_controller.model.decimalPart != null)
					{
						jalrofen.numerics.Math.ForEach(_controller.model.decimalPart, (d, i) =>
							{
								decimalPartValue += d.value * jalrofen.numerics.Math.Ten(-1 + -i);
							});
					}

					decimal amount = (decimal)((double)wholePartValue + decimalPartValue);
					if (!_controller.model.isPositive)
					{
						amount *= -1.0M;
					}

					return new value_with_units(amount, _units.Value);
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

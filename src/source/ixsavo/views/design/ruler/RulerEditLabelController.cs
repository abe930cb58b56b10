using System;
using beamer.crosssection.controller;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.utils;
using ixsavo.view.beam;
using ixsavo.view.design.diagrams;

namespace ixsavo.view.design.ruler
{
    internal class RulerEditLabelController : BindableLabelController, ISelectableController
    {
        DiagramsInteractionController _parentController;

        Action _onInvalidate,
               _onLabelValueChanged;

        value_with_units _maxValue;
        bool _isRightSideLabel;

        public DiagramsInteractionController parentController { get => _parentController; set => _parentController = value; }
        public Action onInvalidate { set => _onInvalidate = value; }
        public Action onLabelValueChanged { set => _onLabelValueChanged = value; }
        public value_with_units maxValue { set { _maxValue = value; } }
        public bool isRightSideLabel { set { _isRightSideLabel = value; } }

        public override void invalidate()
        {
            base.invalidate();

            _onInvalidate?.Invoke();
        }

        /// <summary>The numpad starts from the value the label shows (measured from the right end where writeToModel measures so), between 0 and the span.</summary>
        public override ixsavo.view.numpad.NumpadState readFromModel()
        {
            var shown = unitDimension == unit_dimension.length || _isRightSideLabel ? _maxValue - value : value;
            var state = new ixsavo.view.numpad.NumpadState { units = shown.displayUnits ?? shown.units, MinValue = new value_with_units(0, _maxValue.units), MaxValue = _maxValue };
            state.value = shown;
            return state;
        }

        public override void writeToModel(double? _value, unit_info units)
        {
            if (_value == null)
                return;

            if (unitDimension == unit_dimension.length)
            {
                includeNegative = _value < 0;

                includeZero = false;

                value = _maxValue - (value_with_units)_value;
                if ((double)value < 0) value = new value_with_units(0.000, _maxValue.units);
                if ((double)value == 0) value = new value_with_units(0.001, _maxValue.units);
                _displayValue = value;
                _onLabelValueChanged?.Invoke();
            }
            else if (unitDimension == unit_dimension.position)
            {
                includeNegative = _value < 0;

                includeZero = false;

                if (_isRightSideLabel) _value = _maxValue - (value_with_units)_value;

                value = (value_with_units)_value;
                if ((double)value < 0) value = new value_with_units(0.000, _maxValue.units);
                if ((double)value == 0) value = new value_with_units(0.001, _maxValue.units);
                _displayValue = value;
                _onLabelValueChanged?.Invoke();
            }
        }
    }
}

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

        /// <summary>The ruler's place typed into the label (internal units), until the ruler takes it (null: none).</summary>
        public new value_with_units? value { get; set; }

        value_with_units _displayValue;

        /// <summary>What the label shows, in the units of the model's reference (the span's right end): the ruler's place from the left end (the right label: from the right end).</summary>
        value_with_units shownValue { get { var m = (RulerPseudoModel)beamOnWhichThisExists; var d = m.displayReferencePosition; d.value = _isRightSideLabel ? d.value - m.position.value : m.position.value; return d; } }

        /// <summary>Whether the label shows a length (from the far end) or a position.</summary>
        public unit_dimension unitDimension = unit_dimension.position;

        /// <summary>Whether the value typed was negative, or zero (the ruler keeps off both ends).</summary>
        public bool includeNegative, includeZero;

        /// <summary>What the label is of (the ruler's pseudo model) and the name of its units' kind.</summary>
        public object beamOnWhichThisExists;
        public string unitSemantic;

        public jalrofen.config.LightweightUserUnitsFacade lightweightUserUnits;

        /// <summary>Binds the label to what it measures: the label's model and kind take the binding's.</summary>
        public RulerModelBinding modelBinding
        {
            set
            {
                beamOnWhichThisExists = value.model;
                unitDimension = value.unit_dimension;
            }
        }

        /// <summary>The units the label shows its value in.</summary>
        public unit_info userUnits => _displayValue.displayUnits ?? _maxValue.displayUnits ?? _maxValue.units;

        public override string displayValue
        {
            get
            {
                var shown = shownValue.displayUnits != null ? shownValue.ValueInUserUnits : shownValue.value;
                return lightweightUserUnits != null ? lightweightUserUnits.numberNotation().format(shown) : format(shown);
            }
        }

        public override string displayUnits => (shownValue.displayUnits ?? shownValue.units) is var u && string.IsNullOrEmpty(u.nameId) ? "" : u.data?.Display ?? u.nameId;

        // The label's box beside the ruler (set by RulerView as it lays the ruler out).
        public double adjustedLabelWidthExpansion, labelHeightOffset, height;
        public vec4 labelPadding, touchTargetOffset;
        public string currentLabel;

        rectangle _labelFrame = new rectangle(0, 0, 0, 0);

        public rectangle labelFrame => _labelFrame;

        /// <summary>The box: left of the ruler's line for the left label, right of it for the right one, at the bottom of the ruler's frame.</summary>
        public void layout(rectangle rulerFrame)
        {
            var rulerX = _parentController?.rulerController?.rulerView?.rulerScreenLocation ?? rulerFrame.x;
            var w = 23 + adjustedLabelWidthExpansion + labelPadding.left + labelPadding.right;
            var h = height > 0 ? System.Math.Min(height, rulerFrame.height) : 20;
            var x = _isRightSideLabel ? rulerX : rulerX - w;
            _labelFrame = new rectangle(x, rulerFrame.y + rulerFrame.height - h + labelHeightOffset, w, h);
        }

        public void paint(IGraphics g)
        {
            var f = _labelFrame;
            g.FillRoundedRectangle(new SolidBrush(colors.White), f.x, f.y, f.width, f.height, f.height / 4);
            g.DrawRoundedRectangle(new Pen(_parentController?.rulerController?.selected == true ? colors.Black : colors.Gray, 1), f.x, f.y, f.width, f.height, f.height / 4);
            g.DrawString(currentLabel ?? "", new Font("", 12), new SolidBrush(colors.Black), f.x + f.width / 2, f.y + f.height / 2, HorizontalAlignment.Center, VerticalAlignment.Center);
        }

        public override void invalidate()
        {
            base.invalidate();

            _onInvalidate?.Invoke();
        }

        /// <summary>The numpad starts from the value the label shows (measured from the right end where writeToModel measures so), between 0 and the span.</summary>
        public override ixsavo.view.numpad.NumpadState readFromModel()
        {
            var shown = unitDimension == unit_dimension.length || _isRightSideLabel ? _maxValue - value.GetValueOrDefault() : value.GetValueOrDefault();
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

                value = _maxValue - new value_with_units(_value.Value, units);
                if ((double)value < 0) value = new value_with_units(0.000, _maxValue.units);
                if ((double)value == 0) value = new value_with_units(0.001, _maxValue.units);
                _displayValue = value.Value;
                _onLabelValueChanged?.Invoke();
            }
            else if (unitDimension == unit_dimension.position)
            {
                includeNegative = _value < 0;

                includeZero = false;

                if (_isRightSideLabel) _value = new value_with_units((double)(_maxValue - new value_with_units(_value.Value, units)), _maxValue.units, units).ValueInUserUnits;

                value = new value_with_units(_value.Value, units);
                if ((double)value < 0) value = new value_with_units(0.000, _maxValue.units);
                if ((double)value == 0) value = new value_with_units(0.001, _maxValue.units);
                _displayValue = value.Value;
                _onLabelValueChanged?.Invoke();
            }
        }
    }
}

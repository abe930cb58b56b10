using System;
using System.Runtime.CompilerServices;
using beamer.crosssection.controller;
using beamer.model.crosssection;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.utils;
using jalrofen.view;
using ixsavo.view.beam;
using ixsavo.view.design.controller;

namespace ixsavo.view.design.shapeeditor
{
    partial class CrossSectionLabelController : BindableLabelController
    {
        CrossSectionModelBinding _modelBinding;
        Action<value_with_units> _updateModel;
        Func<(CrossSectionShapeModel, int rotation)> _getCloneOfCurrentShapeModel;
        Action _onInvalidate;

        BeamDesignViewController _designViewController;

        public CrossSectionModelBinding modelBinding { set => this._modelBinding = value; }
        public Action<value_with_units> updateModel { set => this._updateModel = value; }
        public Func<(CrossSectionShapeModel, int rotation)> getCloneOfCurrentShapeModel { set => this._getCloneOfCurrentShapeModel = value; }
        public Action onInvalidate { set => this._onInvalidate = value; }
        public BeamDesignViewController designViewController { set => this._designViewController = value; }

        public override void invalidate()
        {
            base.invalidate();

            _onInvalidate?.Invoke();
        }

        /// <summary>The numpad starts from the dimension the label shows (its model binding's value).</summary>
        public override ixsavo.view.numpad.NumpadState readFromModel()
        {
            var state = new ixsavo.view.numpad.NumpadState();
            if (_modelBinding == null) return state;
            var shown = _modelBinding.getter();
            state.units = shown.displayUnits ?? shown.units;
            state.value = shown;
            // A dimension is more than nothing (the numpad's limits are on for these labels).
            state.MinValue = new value_with_units(0, shown.units);
            state.minValueIsExclusive = true;
            return state;
        }

        public override void writeToModel(double? _value, unit_info units)
        {
            if (_value == null)
                return;

            var value = (double)_value;

            if (_modelBinding == null) return;
            if (!_modelBinding.unit_dimension.canConvert(units.user_unit.dimension)) return;

            _updateModel?.Invoke(new value_with_units(value, units));
        }
    }
}

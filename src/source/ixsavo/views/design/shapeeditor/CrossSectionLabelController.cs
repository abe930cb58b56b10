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
    class CrossSectionLabelController : BindableLabelController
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
            // Without a binding, the numpad gets an empty state.
            if (_modelBinding == null) return state;
            var shown = _modelBinding.getter();
            state.units = unitOf(shown);
            state.value = shown;
            // A dimension is more than nothing (the numpad's limits are on for these labels).
            state.MinValue = new value_with_units(0, shown.units);
            state.minValueIsExclusive = true;
            return state;
        }

        /// <summary>The unit a dimension is shown and typed in: the user's for its quantity, else its own.</summary>
        unit_info unitOf(value_with_units v) => _designViewController?.userUnits?.unitFor(v.units.measurementType.Value) ?? v.displayUnits ?? v.units;

        public override void writeToModel(double? _value, unit_info units)
        {
            if (_value == null)
                return;

            var value = (double)_value;

            if (_modelBinding == null) return;
            // Values typed in units of another dimension are ignored.
            if (!_modelBinding.unit_dimension.canConvert(units.user_unit.dimension)) return;

            _updateModel?.Invoke(new value_with_units(value, units));
        }

		/// <summary>The shape's frame the dimension spans, and whether the label stands under it (a width) or beside it (a height).</summary>
		rectangle _dimensionFrame;
		bool _below;

		public void invertVerticalFrame(rectangle frame) { _dimensionFrame = frame; _below = true; }
		public void invertHorizontalFrame(rectangle frame) { _dimensionFrame = frame; _below = false; }

		/// <summary>Centres the label under (or beside) the dimension's frame, kept inside the view.</summary>
		public void layout(rectangle bounds)
		{
			var f = _dimensionFrame;
			// Beside the frame, 24 px to its right but kept 24 px inside the view; under it, 12 px
			// below, kept 12 px inside.
			var x = _below ? f.x + f.width / 2 : Math.Min(f.x + f.width + 24, bounds.x + bounds.width - 24);
			var y = _below ? Math.Min(f.y + f.height + 12, bounds.y + bounds.height - 12) : f.y + f.height / 2;
			LabelLayout = LabelLayout.getScreenCentered(x, y, 0, 0, allowDrift: false, nudgeDirectionUp: false);
			updateScreenPosition();
		}

		/// <summary>Draws the dimension the label is bound to, with its units.</summary>
		public void paint(IGraphics g)
		{
			var shown = _modelBinding.getter();
			// The shown value is carried in the unit it is typed in.
			MarkerValue = new value_with_units(shown.value, shown.units, unitOf(shown));
			Label.nextState.labelRenderInfo.text = displayValue + " " + displayUnits;
			Label.nextState.labelRenderInfo.color = ThemeController.instance.currentTheme.inputTextColor;
			Label.layoutText(null);
			Label.draw(g);
		}

		/// <summary>Whether the label is being edited.</summary>
		public bool isUIActive => hasFocus;

		public void resetInteraction()
		{
			// Focus is dropped before the editing ends.
			hasFocus = false;
			onStopEditing();
		}
    }
}

/*
 * Draws a labelled value with units and opens the shared numpad when touched. The value comes from
 * the onReadValue callback when it gives one, else from the stored NumpadState. A touch binds a
 * BindableLabelControllerAdapter to this view and hands it to the numpad controller. The numpad
 * writes back through that adapter, which stores the new value and then calls onValueChanged.
 * userContext must be set before a value is drawn, because the units facade reads its persistent
 * state.
 */
using System;
using jalrofen.app;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.view;
using ixsavo.value;
using ixsavo.view.beam;
using ixsavo.view.beam.labelicon;
using ixsavo.view.design.panel;

namespace ixsavo.view.design.numpad
{
    class ValueWithUnitsInputView : APortableView
    {
        public class BindableLabelControllerAdapter : BindableLabelController
        {

            public ValueWithUnitsInputView view;

            public override void invalidate()
            {
                view.invalidate();
            }

            /// <summary>
            /// Called by the numpad with the typed number. onValueChanging runs first, then the
            /// stored value is replaced with its display units set to the typed units, and then
            /// onValueChanged gets the same number and units. A null number clears the stored value
            /// and reports null.
            /// </summary>
            public override void writeToModel(double? _value, unit_info units)
            {
                view.onValueChanging?.Invoke();
                view.setValue(_value is double written ? new value_with_units(written, units) { displayUnits = units } : (value_with_units?)null);
                view._onValueChanged?.Invoke(_value is double value ? new value_with_units(value, units) : (value_with_units?)null);
            }

            /// <summary>
            /// The numpad reads the same value that paint draws: the callback's result when it
            /// gives one, else the stored state.
            /// </summary>
            public override ixsavo.view.numpad.NumpadState readFromModel() => view._onReadValue?.Invoke() ?? view._value;
        }

        private user_context _userContext;
        private string _analyticsEventName;
        private stylesheet _style;
        private stylesheet _editingStyle;
        private stylesheet _subtleStyle;
        private BindableLabelControllerAdapter _adapter;
        private bool _isReadOnly;
        private bool _allowNull;
        private APortableView _viewWithinScroll;
        private GlobalNumpadController _numpadController;
        private string _semantic;
        private Func<string, string> _labelFormatter;

        public user_context userContext{ set { _userContext = value; } }
        public string analyticsEventName{ set { _analyticsEventName = value; } }
        public stylesheet style{ set { _style = value; } }
        public stylesheet editingStyle{ set { _editingStyle = value; } }
        public stylesheet subtleStyle{ set { _subtleStyle = value; } }
        public BindableLabelControllerAdapter adapter{ get { return _adapter; } set { _adapter = value; } }

        public bool isReadOnly{ set { _isReadOnly = value; } }

        public bool allowNull{ set { _allowNull = value; } }

        public APortableView viewWithinScroll{ set { _viewWithinScroll = value; } }

        public GlobalNumpadController numpadController{ set { _numpadController = value; } }

        public string semantic{ set { _semantic = value; } }

        public Func<string, string> labelFormatter{ set { _labelFormatter = value; } }

        public Action<value_with_units?> onValueChanged{ get { return _onValueChanged; } set { _onValueChanged = value; } }

        /// <summary>
        /// A new facade is built on each access from the user's persistent state and this input's
        /// semantic, so _userContext must be set first.
        /// </summary>
        private LightweightUserUnitsFacade userUnits => new LightweightUserUnitsFacade(_userContext.persistentState, _semantic); 

        private number_display_formatting notation => userUnits.numberNotation();

        /// <summary>
        /// Setting the value does not redraw; applyUpdate does.
        /// </summary>
        public ixsavo.view.numpad.NumpadState value {
            get => _value;
            set => _value = value;
        }
        public Func<ixsavo.view.numpad.NumpadState> onReadValue { set { _onReadValue = value; } }

        public Action onEditStarted { set { _onEditStarted = value; } }

        public bool enableFlipSignButton { set { } }
        value_with_units? lastValueSet = null;
        private Action<value_with_units?> _onValueChanged;

        /// <summary>
        /// When true, paint shows the text as typed instead of reformatting the number with the
        /// user's notation.
        /// </summary>
        public bool useInputSigFigs = false;

        private ixsavo.view.numpad.NumpadState _value;
        private Func<ixsavo.view.numpad.NumpadState> _onReadValue;
        private Action _onEditStarted;
        private LabelIcon _labelIcon;

        public LabelIcon labelIcon { set { _labelIcon = value; } }

        /// <summary>Shows the value anew (it is read again as the view draws).</summary>
        public void applyUpdate() => invalidate();

        public ValueWithUnitsInputView()
        {

        }

        /// <summary>An input for the value its semantic names (its units are the user's for it).</summary>
        public ValueWithUnitsInputView(string semantic) : this()
        {
            _semantic = semantic;
        }

        /// <summary>Which of its editor's values the input edits.</summary>
        public InputValueTag EditorField { get; set; }

        /// <summary>Shows the value (none: an empty input).</summary>
        public void setValue(value_with_units? value)
        {
            // A null value becomes the unavailable state, which paint draws as a dash and which a
            // touch does not edit.
            this.value = value is value_with_units v ? ixsavo.view.numpad.NumpadState.fromVwu(v) : ixsavo.view.numpad.NumpadState.unavailable();
        }

        public override void wireEvents()
        {

        }

        public override void unwireEvents()
        {

        }

        public override void paint(IGraphics g)
        {
            var state = _onReadValue?.Invoke() ?? _value;
            // The editing style applies only while the adapter exists and holds focus; before the
            // first touch there is no adapter, so the plain style is used.
            var style = _adapter != null && _adapter.hasFocus ? _editingStyle : _style;
            string text;
            // No state, a null number or missing units each draw a dash in the subtle style.
            if (state == null || state.isNull || state.units == null)
            {
                text = "—";
                style = _subtleStyle;
            }
            else
            {
                // Otherwise the number, or the typed text, is followed by a space and the units
                // facade's label for the state's units.
                text = (useInputSigFigs ? state.typedText : notation.format((double)state.Number)) + " " + userUnits.labelFor(state.units);
            }
            if (_labelFormatter != null)
                text = _labelFormatter(text);
            // A style without a font falls back to a default font of size 13, and a style without
            // a color falls back to black.
            g.DrawString(text, style.Font ?? new Font("", 13), new SolidBrush(style.ForegroundColor ?? colors.Black), 0, 0);
            base.paint(g);
        }

        protected override void touchesEnded(touch_args args)
        {
            // Read-only inputs and touches without a location do nothing.
            if (_isReadOnly || args.location == null)
                return;
            // The adapter is made once and reused, and is bound to this view again on every touch.
            _adapter ??= new BindableLabelControllerAdapter();
            _adapter.view = this;
            var state = _onReadValue?.Invoke() ?? _value;
            if (state?.units == null)
                return; // unavailable: no unit the numpad could type in
            if (state?.ComputedValueWithUnits is value_with_units v)
                _adapter.MarkerValue = new value_with_units(v.value, v.units, state.units);
            _onEditStarted?.Invoke();
            // Inside a scroll container the numpad is anchored to that container and given this
            // input's frame; otherwise it is anchored to this view with no frame. With no numpad
            // controller set, the touch opens nothing.
            _numpadController?.triggerStartOrTransferNumpadMode(_viewWithinScroll ?? this, _viewWithinScroll != null ? frame : (rectangle?)null, _adapter, null);
        }

        /// <summary>
        /// Replaces the stored value in the same way as the value setter, and by itself does not
        /// call invalidate.
        /// </summary>
        public void receiveProps(ixsavo.view.numpad.NumpadState value)
        {
            _value = value;
        }

        // What the load editor (LoadEditView) wires and sets on its inputs.
        /// <summary>Called when a value is about to be written from the numpad (before onValueChanged).</summary>
        public Action onValueChanging { get; set; }

        /// <summary>Whether the user may edit the value (a read-only input is not).</summary>
        public override bool enabled { get => !_isReadOnly; set => _isReadOnly = !value; }

        /// <summary>The calculated reaction a support's input shows in place of a value of its own.</summary>
        public value_with_units? backgroundReaction { set => setValue(value); }
    }
}

using System;
using ixsavo.util.geometry;
using ixsavo.util.graphics;
using ixsavo.view.numpad;
using ixsavo.view.beam;
using jalrofen.view;
using jalrofen.drawing;
using jalrofen.tools;
using jalrofen.util;
using jalrofen.config;
using jalrofen.geometry;
using jalrofen.util.equality;
using jalrofen.base_type.ex;
using jalrofen.view.tools;
using ixsavo.util;
using ixsavo.base_type;
using ixsavo.util.text;
using jalrofen.view.input;
using CoreGraphics;
using ixsavo.geometry_ext;
using ixsavo.view.numpad_edit;
using jalrofen.interfaces;
using MoreLinq;
using jalrofen.shapes;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using jalrofen.app;
using jalrofen.numerics;

namespace ixsavo.view.design.numpad
{
    /// <summary>
    /// A numpad that runs one edit session at a time on a label's value. The session fields are
    /// read and written under sessionLock, except in transferControlTo.
    /// </summary>
    class HookableNumpadView : NumpadEditPortableView
    {
		Action relayoutRequestHandler;
		/// <summary>
		/// Holds a single handler; setting one replaces the one before.
		/// </summary>
		public System.Action relayoutRequest
		{
			set
			{
				relayoutRequestHandler = value;
			}
		}

		// Stops handing relayout requests to the handler.
		public void clear(Action handler)
		{
			// This applies only when the given handler is the current one, so a handler that was
			// already replaced cannot clear its successor.
			if (relayoutRequestHandler == handler) relayoutRequestHandler = null;
		}

        /// <summary>
        /// The numpad lays out horizontally whenever no label link is bound.
        /// </summary>
        protected override bool IsHorizontalNumpadMode => !isNumpadWiredToAModel;

        bool isNumpadWiredToAModel => (linker != null);

        /// <summary>
        /// The editor is built on the label's controller, and this numpad subscribes to it in the
        /// user's units.
        /// </summary>
        public void wireUpSelectionToNumpad(BindableLabelController controller, LightweightUserUnitsFacade userUnits)
        {
            variablesEditor = new EditFractionsToNumpad(controller);
            variablesEditor.insertSubscriber(this, userUnits);
        }

        /// <summary>
        /// With no editor this does nothing. Otherwise the editor is unsubscribed, deleted and then
        /// dropped, in that order.
        /// </summary>
        public void unwireSelectionFromNumpad()
        {
            variablesEditor?.removeSubscriber(this);
            variablesEditor?.delete();
            variablesEditor = null;
        }

        public void valuesWereChangedThroughTouchHandler()
        {
            LoggingAndStats.shared.debugPrint("valueWereChangedThroughTouchHandler");
            variablesEditor?.copyValuefromLinkedControllerToSubscriber(this, unitSettings);
        }

        // A numpad session, as the design screen's controller runs it (BeamDesignViewController.triggerStartOrTransferNumpadMode):
        // started on a label's value with its units, texts around it and settings; moved to another label; ended by
        // handing the typed value to the label (and by it to the model).
        EditFractionsToNumpad variablesEditor;
        /// <summary>The link to the label being edited (null: the numpad is not wired to a model).</summary>
        EditFractionsToNumpad linker;
        /// <summary>
        /// The relayout handler is always invoked after this lock is released.
        /// </summary>
        readonly object sessionLock = new object();

        /// <summary>The view the numpad edits a value of, and the part of it shown (null: all).</summary>
        APortableView hostView;
        rectangle? rectWithinView;
        string unitsLabel, placeholder, defaultValue, formattedValue;
        PlacAttrs prefix, suffix;
        Func<double, string> formatPlaceholderFromValue;

        /// <summary>How numbers are written (significant figures, engineering notation) in the placeholder.</summary>
        public number_display_formatting notation { get; set; }

        /// <summary>Whether a session is running.</summary>
        public bool isEditing { get; private set; }

        // The numpad settings of the kinds of label this program edits (by settingsId, the controller's type name):
        // positions and lengths are not negative and may be typed in standard fractions of an inch; the cards' inputs are not negative.
        static readonly Dictionary<string, (bool allowMinus, bool configureMinMax, bool showStandardFractions)> numpadSettings = new Dictionary<string, (bool, bool, bool)> {
            // The tuple order is allowMinus, configureMinMax, showStandardFractions. Keys compare
            // ordinally, so case matters. Only RulerEditLabelController allows a minus sign.
            ["BeamObjectLabelController"] = (false, true, true),
            ["BindableLabelControllerAdapter"] = (false, true, false),
            ["BeamLengthLabelController"] = (false, true, true),
            ["CrossSectionLabelController"] = (false, true, true),
            ["RulerEditLabelController"] = (true, true, true),
            ["SpringConstantLabelController"] = (false, true, false),
        };

        public void GetNumpadSettingsFor(string settingsId, out bool allowMinus, out int decimals, out bool configureMinMax, out bool showStandardFractions)
        {
            // An unknown or null id gets a minus sign allowed, limits configured and no standard
            // fractions.
            if (settingsId == null || !numpadSettings.TryGetValue(settingsId, out var s))
                s = (true, true, false);
            allowMinus = s.allowMinus;
            // Every kind of label gets the same number of decimals.
            decimals = ixsavo.view.numpad.NumberController.MAX_DIGITS;
            configureMinMax = s.configureMinMax;
            showStandardFractions = s.showStandardFractions;
        }

        /// <summary>Splits a label's text into its number and its unit (null when the text names none).</summary>
        public bool TryParseValue(string text, out string value, out unit_info? units)
        {
            units = null;
            // Null reads as an empty string, and outer spaces are dropped.
            var trimmed = (text ?? "").Trim();
            value = trimmed;
            // A unit with no display text is matched by its key's nameId. The longest matching
            // suffix wins, so a unit is not cut short by a shorter one that ends the same way.
            var unit = Units.UnitInfoDataByUnit.Values
                .Select(u => { u.Display ??= u.key.nameId; return u; })
                .Where(u => !string.IsNullOrEmpty(u.Display) && trimmed.EndsWith(u.Display, StringComparison.Ordinal))
                .OrderByDescending(u => u.Display.Length)
                .Select(u => (unit_info_data?)u).FirstOrDefault();
            // The unit is taken only when the text before it parses as a number. Otherwise the
            // whole text is tried and units stays null. The invariant culture takes '.' as the
            // decimal point, and NumberStyles.Float allows no thousands separator, so "1,5" does
            // not parse.
            if (unit != null && decimal.TryParse(value.Substring(0, value.Length - unit.Value.Display.Length).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out _))
            {
                units = unit.Value.key;
                value = value.Substring(0, value.Length - unit.Value.Display.Length).Trim();
            }
            // The result is true only when the number part parses. value is set either way.
            return decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out _);
        }

        /// <summary>Starts a session on a value: its text, its units' label, what shows while it is empty, what it takes when left empty, and the texts before and after it.</summary>
        public Task StartAsync(APortableView viewWithinScrollview, string value, string unitsLabel, string placeholder, string defaultValue,
            int backspaceUndoable, bool hasMatchingUnits, PlacAttrs prefix, PlacAttrs suffix, rectangle? rectWithinView)
        {
            // Nothing is awaited here; the returned task is already complete.
            lock (sessionLock)
            {
                this.hostView = viewWithinScrollview;
                this.rectWithinView = rectWithinView;
                this.unitsLabel = unitsLabel;
                this.placeholder = placeholder;
                this.defaultValue = defaultValue;
                this.prefix = prefix;
                this.suffix = suffix;
                if (labelBinding == null) // a label bound before this ran (it runs in the background) keeps its model's value and sign
                    setTypedText(value);
                isEditing = true;
            }
            relayoutRequestHandler?.Invoke();
            return Task.CompletedTask;
        }

        void setTypedText(string value)
        {
            // Text that does not parse clears both the typed text and its undo history.
            if (decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
                ViewState.Number = number;
            else
            {
                ViewState.resetHistory();
                ViewState.controller.clear();
            }
        }

        /// <summary>A click in the value's text: the caret goes there, nothing is highlighted (typing goes on from the value).</summary>
        public void clickedAt(int index)
        {
            selectionStart = index;
            selectionLength = 0;
        }

        /// <summary>Highlights a part of the value's text: the next key replaces the value.</summary>
        public void highlight(int start, int length)
        {
            selectionStart = start;
            selectionLength = length;
        }

        /// <summary>
        /// Ends the session on the label being edited: the value typed (or the default, when nothing is) goes to the label.
        /// False when it cannot (nothing typed and no default, or a value outside the limits): the session goes on.
        /// </summary>
        public bool transferDocumentFrom(FocusableView excludedView)
        {
            lock (sessionLock)
            {
                if (labelBinding != null)
                {
                    // Nothing typed, or only minus signs, counts as empty.
                    if (ViewState.typedText.TrimStart('-').Length == 0)
                    {
                        // A missing or non-numeric default keeps the session open.
                        if (!decimal.TryParse(defaultValue, NumberStyles.Float, CultureInfo.InvariantCulture, out var d))
                            return false;
                        ViewState.Number = d;
                    }
                    if (!writeViewStateToLabel())
                        return false;
                }
                // This is also reached when no label is bound; the session then just ends.
                unwireSelectionFromNumpad();
                isEditing = false;
                hostView = null;
            }
            relayoutRequestHandler?.Invoke();
            return true;
        }

        /// <summary>The session goes on in another view (the value is then given by updateValueWithoutResetting).</summary>
        public void transferControlTo(APortableView viewWithinScrollview)
        {
            // The typed value and settings stay; only the host view changes.
            hostView = viewWithinScrollview;
            isEditing = true;
            relayoutRequestHandler?.Invoke();
        }

        /// <summary>Shows another value in the running session; its settings (sign, decimals, limits, units) stay.</summary>
        public void updateValueWithoutResetting(NumpadValue value)
        {
            lock (sessionLock)
            {
                // A numeric value is cast from double to decimal. The cast throws
                // OverflowException for NaN, infinity or values beyond decimal's range. Anything
                // else goes through the text parse, which clears on failure.
                if (value.maybeValue is NumericValue n)
                    ViewState.Number = (decimal)n.value;
                else
                    setTypedText(value.value);
                defaultValue = value.defaultValue;
                formattedValue = value.formattedValue;
                formatPlaceholderFromValue = value.formatPlaceholderFromValue;
            }
        }

        /// <summary>Binds the numpad to the label: it types into the label's value, in the label's units.</summary>
        internal void bind(BindableLabelController controller, LightweightUserUnitsFacade userUnits, EditFractionsToNumpad link)
        {
            lock (sessionLock)
            {
                // A different controller unfocuses the old label first. Rebinding the same
                // controller skips that and the initialize below.
                var fresh = labelBinding != controller;
                if (fresh)
                    unsetFocusedLabel();
                labelBinding = controller;
                unitSettings = userUnits;
                linker = link;
                setFocusedLabel(controller.Label);
                updateViewStateFromModelState(clearPicker: true);
                if (fresh && ViewState.typedText.Length == 0 && !ModelState.isNull)
                    ViewState.controller.initialize(ModelState.Number); // a new label's 0 is typed too (nothing typed reads 0, which the setter keeps)
            }
        }

        internal void unbind(EditFractionsToNumpad link)
        {
            lock (sessionLock)
            {
                // Only the link that was bound can unbind, so a stale link leaves a newer binding
                // alone.
                if (linker != link)
                    return;
                unsetFocusedLabel();
                linker = null;
                labelBinding = null;
            }
        }
    }
}

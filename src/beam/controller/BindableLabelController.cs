using System;
using System.Threading;
using jalrofen.drawing;
using jalrofen.extensions.system.drawing;
using jalrofen.numerics;
using ixsavo.view.numpad;
using ixsavo.view.utils;
using ixsavo.view.beam.controller;
using System.Runtime.CompilerServices;
using System.Linq;
using ixsavo.view.design.numpad;

namespace ixsavo.view.beam {
	
	/// <summary>
	/// A value label the numpad can edit: it reads its value from the model and writes the edited
	/// value back to it.
	/// </summary>
	internal interface IBindableLabelController
		: ISelectableController {
		Label Label {
			get;
		}
		value_with_units MarkerValue {
			get;
			set;
		}
		bool isHooked {
			 get;
		}
		bool enableFlipSignButton {
			set;
		}
		bool displayNegativeSign {
			set;
		}
		Action onStoppedEditing {
			set;
		}

		void invalidate();
		void writeToModel(double? value, jalrofen.numerics.unit_info units);
		ixsavo.view.numpad.NumpadState readFromModel ();
	}
	
	/// <summary>
	/// Base of the editable labels. It holds the label, the value it shows and the numpad's edit
	/// state, and it blinks the cursor while editing.
	/// </summary>
	internal abstract class BindableLabelController : IBindableLabelController {
		readonly Label label;
		System.Threading.Timer cursorTimer;
		bool cursorVisible;
		
		jalrofen.numerics.value_with_units labelValue;
		public Label Label {
			[MethodImpl (MethodImplOptions.NoInlining)]
			get {return label;}
		}
		public bool isHooked {
			get;
			[MethodImpl (MethodImplOptions.NoInlining)]
			private set;
		}
		public jalrofen.numerics.value_with_units MarkerValue {
			get {
				return labelValue;
			}
			set {
				// Only a changed value redraws; setting the same value again does nothing.
				if (labelValue != value) {
					labelValue = value;
					invalidate ();
				}
			}
		}
		
		bool enableFlipSignButton_, displayNegativeSign_;
		public virtual bool enableFlipSignButton {
			set {
				enableFlipSignButton_ = value;
			}
		}
		public bool displayNegativeSign {
			set {
				displayNegativeSign_ = value;
			}
		}
		
		/// <summary>The label is to be redrawn: its kinds add their own redraws (and call this).</summary>
		public virtual void invalidate() { }

		// What a numpad session shows of the label (see BeamDesignViewController.triggerStartOrTransferNumpadMode).
		/// <summary>Names the numpad settings (sign, decimals, limits, fractions) for this kind of label.</summary>
		public virtual string settingsId => GetType().Name;
		/// <summary>The value as the label shows it (in its display units when it has them), and those units' label.</summary>
		public virtual string displayValue => format(labelValue.displayUnits != null ? labelValue.ValueInUserUnits : labelValue.value);
		/// <summary>
		/// Uses the display units when set, otherwise the model units. Units with no name id show
		/// as an empty string; otherwise their display text is shown, falling back to the name id.
		/// </summary>
		public virtual string displayUnits => (labelValue.displayUnits ?? labelValue.units) is var u && string.IsNullOrEmpty(u.nameId) ? "" : u.data?.Display ?? u.nameId;
		/// <summary>Shown while the field is empty; taken when it is left empty; the texts before and after the value.</summary>
		public string placeholder, defaultValue, prefix, suffix;
		/// <summary>Widest the prefix, the suffix and the whole line may be drawn (pixels; null: no limit).</summary>
		public double? prefixMaxWidthPx, suffixMaxWidthPx, uncutMaxWidthPx;
		/// <summary>Formats a value as the label shows it (in the user's number notation).</summary>
		public Func<double, string> format = v => new jalrofen.app.user_context().numberDisplayNotation.format(v);
		/// <summary>Whether the numpad is editing this label.</summary>
		public bool hasFocus { get; set; }
		Label focusedLabel;
		/// <summary>The label the numpad is editing through this controller (null: none); the controller has the focus while there is one.</summary>
		public Label FocusedLabel { get => focusedLabel; set { focusedLabel = value; hasFocus = value != null; } }
		NumpadState editState;
		/// <summary>The label's value as the numpad edits it: read from the model when first asked for, then what the numpad gives it.</summary>
		public NumpadState value { get => editState ??= readFromModel()?.Clone(); set => editState = value; }
		
		public abstract void writeToModel(double? value, jalrofen.numerics.unit_info units);
		public abstract NumpadState readFromModel();
		
		Action onStoppedEditing_;
		public Action onStoppedEditing {
			set {
				onStoppedEditing_ = value;
			}
		}
		
		[MethodImpl (MethodImplOptions.NoInlining)]
		public void startBlinking() {
			// System.Threading.Timer calls back on a thread-pool thread, not the UI thread. The
			// tick only flips the cursor flag and asks for a redraw.
			cursorTimer = new System.Threading.Timer (onCursorTimerTick);
			// First tick after 500 ms, then every 500 ms, so the cursor shows for half a second
			// and hides for the next half.
			cursorTimer.Change (500, 500);
		}
		
		[MethodImpl (MethodImplOptions.NoInlining)]
		public void onStopEditing() {
			// Does nothing unless blinking was started. A second call therefore neither redraws
			// nor runs onStoppedEditing again.
			if (cursorTimer == null)
				return;
			cursorTimer.Dispose ();
			cursorTimer = null;
			invalidate ();
			onStoppedEditing_?.Invoke ();
		}
		
		protected BindableLabelController() {
			label = new Label();
		}

		// Where the label is laid out on the beam view; updateScreenPosition moves the label there.
		LabelLayout labelLayout_;
		/// <summary>
		/// LabelLayout and labelLayout read and write the same field.
		/// </summary>
		public LabelLayout LabelLayout {
			get {return labelLayout_;}
			set {labelLayout_ = value;}
		}
		public LabelLayout labelLayout {
			get {return labelLayout_;}
			set {labelLayout_ = value;}
		}
		int rowOffsetIndex;
		public void setInitialRowOffsetIndex(int row, bool nudgeDirectionUp) {
			rowOffsetIndex = row;
			// Without a layout only the row is kept; the nudge direction is not stored.
			if (labelLayout_ != null)
				labelLayout_.nudgeDirectionUp = nudgeDirectionUp;
		}
		public void updateScreenPosition() {
			if (labelLayout_ == null)
				return;
			var center = labelLayout_.center;
			// Stacks labels by row. With spacing 20 and row 2 the label sits 40 below the centre,
			// or 40 above when nudging up (screen y grows downward).
			label.nextState.labelRenderInfo.location = center + new jalrofen.vectors.Vector(0, rowOffsetIndex * labelLayout_.SpacingBetweenLabels * (labelLayout_.nudgeDirectionUp ? -1 : 1));
		}
		public bool hidden {
			get {return !label.isVisible;}
			set {label.isVisible = !value;}
		}
		// The style class of the label: "RM" for a result of its own object, "RR" for a reaction.
		public string styleClass { get; set; } = "RM";
		public string draggableStyleClass { get; set; } = "RM";
		/// <summary>
		/// A label counts as committed once it has a layout; draw does nothing before then.
		/// </summary>
		public bool isCommitted => labelLayout_ != null;
		public Label displayedLabel => label;
		public Action<IBeamObjectLabelController> interactionDelegate { get; set; }
		// The label shows its value and is not edited.
		public void switchToStaticLabel() {
			label.isClickable = false;
			onStopEditing ();
		}

		void onCursorTimerTick(object state) {
			cursorVisible = !cursorVisible;
			label.cursorDisplayState = cursorVisible;
			invalidate ();
		}

		/// <summary>Draws the label where it is laid out (unless hidden), showing its value in its units in the colour.</summary>
		public void draw(IGraphics g, color color) {
			if (!isCommitted || hidden)
				return;
			// Value and units are joined by one space, so with no units the text ends in a space.
			label.nextState.labelRenderInfo.text = displayValue + " " + displayUnits;
			label.nextState.labelRenderInfo.color = color;
			label.layoutText (null);
			label.draw (g);
		}

		// What a screen asks of the label before it shows the numpad for it (the results screen's ledger line).
		/// <summary>The kind of quantity the label's value is (None when it has no units).</summary>
		public MeasurementType quantity => value?.units?.measurementType ?? MeasurementType.None;

		/// <summary>The numpad's function keys this label takes: the sign flip when it is enabled.</summary>
		public string[] getNumpadRuleBasedFunctions() => enableFlipSignButton_ ? new[] { "flipSign" } : new string[0];

		/// <summary>The numpad's unit menu for the label: the units of its quantity the numpad offers (none without units).</summary>
		public unit_info[] getNumpadRuleBasedMenus() => unit_info.getUnitsToDisplayInNumpadForMode(quantity, null).ToArray();
	}
}

/*
 * Turns key presses and ruler drags into a number typed for the focused label, in the units picked
 * on a row of unit keys. Each key edits ViewState, a shadow copy of the label's state.
 * commitUserValue then writes it to the label and model through writeViewStateToLabel and reads it
 * back through updateViewStateFromModelState. A ruler drag that crosses a whole number is answered
 * by typing zeros or pressing back until the number reaches that value, and each edit in turn
 * moves the ruler by the change. create must run before wireEvents and layout, because the keys
 * and the ruler are made there, and labelBinding must be set before a label is focused.
 * NumpadStyles builds the ruler stylesheets from a dark and a light theme.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using jalrofen.view;
using jalrofen.vectors;
using jalrofen.drawing;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.numerics;
using ixsavo.view.numpad;
using ixsavo.view.beam;
using System.Globalization;
using jalrofen.util.collections;

namespace ixsavo.view.design.numpad {
	internal abstract partial class NumpadEditPortableView : PortableDraggableTouchContainer {
		#region Layout Styles
			/// <summary>
			/// Made in the constructor; its icon styles are given to the unit keys.
			/// </summary>
			readonly protected NumpadStyles styles;
		#endregion

		#region View State
			/// <summary>
			/// The label binding's own state object, fetched again on every update. Edits to it
			/// reach the label directly, so it stays null until the first update with a focused
			/// label.
			/// </summary>
			protected NumpadState ModelState;

			// Shadow of the model state that does not affect anything
			// outside of the view
			protected readonly NumpadState ViewState;

			/// <summary>
			/// Receives the session's starting number in updateViewStateFromModelState.
			/// </summary>
			readonly NumpadState OriginalState;
		#endregion

		private INativeAlert alert;

		/// <summary>
		/// Made in create and placed by layoutGridButtons, which hands out grid cells in the
		/// reverse of the order listed there.
		/// </summary>
		NumpadButton
			button0, button1, button2, button3, button4, button5,
			button6, button7, button8, button9,
			buttonDot, buttonBack, buttonFlipSign;
		/// <summary>
		/// Picks the 3×3 key block with a width divisor of 3, or the five-column block with a
		/// divisor of 6.
		/// </summary>
		protected abstract bool IsHorizontalNumpadMode { get; }

		public bool useDesktopWorkflow { get; protected set; }
		/// <summary>
		/// Has to be set before any label is focused, since the FocusedLabel setter writes through
		/// it.
		/// </summary>
		protected BindableLabelController labelBinding { set; get; }
		public LightweightUserUnitsFacade unitSettings { set; protected get; }

		/// <summary>
		/// Made in create; the null checks guard the calls that can come before that.
		/// </summary>
		RulerScroller rulerScroller;

		/// <summary>
		/// Emptied and filled again whenever the unit changes, so the keys always match the current
		/// measurement type.
		/// </summary>
		readonly List<UnitsNumpadButton> unitButtons = new List<UnitsNumpadButton>();
		/// <summary>
		/// Reaches the flip-sign key only when updateFlipSignButtonVisibility runs.
		/// </summary>
		bool isFlipSignButtonEnabled;
		MeasurementType? currentUnitButtonType;
		Label focusedLabel;

		/// <summary>
		/// Mirrors every change into labelBinding, so the view and the binding never disagree about
		/// which label is edited.
		/// </summary>
		private Label FocusedLabel {
			get { return focusedLabel; }
			set {
				focusedLabel = value;
				labelBinding.FocusedLabel = value;
		} }

		/// <summary>
		/// A get-only static auto-property with no initializer stays 0, so the bottom check in
		/// LayoutSubviews compares against the parent's full height.
		/// </summary>
		private static double paddingAtBottomOfScreen { get; }

		/// <summary>
		/// Subviews have to exist before base.create runs. Unit keys are made here only if a label
		/// with units is already bound; otherwise updateUnitButtons adds them later.
		/// </summary>
		public override void create() {
			alert = getNativeView().makeAlert();

			button0 = new NumpadButton(this, "0");
			button1 = new NumpadButton(this, "1");
			button2 = new NumpadButton(this, "2");
			button3 = new NumpadButton(this, "3");
			button4 = new NumpadButton(this, "4");
			button5 = new NumpadButton(this, "5");
			button6 = new NumpadButton(this, "6");
			button7 = new NumpadButton(this, "7");
			button8 = new NumpadButton(this, "8");
			button9 = new NumpadButton(this, "9");
			buttonDot = new NumpadButton(this, ".");
			// The flip and back keys are built with empty text and given symbols as captions
			// afterwards. onNumberClick parses the caption only for keys wired to it.
			buttonFlipSign = new NumpadButton(this, "");
			buttonBack = new NumpadButton(this, "");
			buttonFlipSign.caption = "±";
			buttonBack.caption = "⌫";

			addSubviews(button0, button1, button2, button3, button4, button5, button6, button7, button8, button9, buttonDot, buttonBack, buttonFlipSign);
			_createUnitButtons();

			rulerScroller = new RulerScroller();
			addSubview(rulerScroller);
			base.create();
		}

		/// <summary>
		/// Every digit key shares onNumberClick, which reads the digit from the caption. The other
		/// three use lambdas, which is why unwireEvents clears their click fields instead of
		/// removing a handler.
		/// </summary>
		public override void wireEvents() {
			wireUnitButtonEvents();

			button0.click += onNumberClick;
			button1.click += onNumberClick;
			button2.click += onNumberClick;
			button3.click += onNumberClick;
			button4.click += onNumberClick;
			button5.click += onNumberClick;
			button6.click += onNumberClick;
			button7.click += onNumberClick;
			button8.click += onNumberClick;
			button9.click += onNumberClick;
			buttonDot.click += _ => onDecimalSeparator();
			buttonFlipSign.click += _ => onFlipSign();
			buttonBack.click += _ => onBackButton();

			wireRulerScroller();
		}

		private void wireUnitButtonEvents() {
			// Each lambda captures the button of its own iteration, so each click passes its own
			// unit.
			foreach( UnitsNumpadButton ubutton in unitButtons )
				ubutton.click += _ => unitButtonClick(ubutton);
		}

		/// <summary>
		/// Answers a drag edge by typing. For example, number 3 and edge 30: a zero makes 30 and
		/// the loop stops. Number 35 and edge 3: back removes the 5.
		/// </summary>
		private void wireRulerScroller() {
			if(rulerScroller != null) {
				rulerScroller.EdgeNumberChange += delegate(decimal newEdgeValue) {
					if( ViewState.Number < newEdgeValue ) {
						while( ViewState.Number < newEdgeValue ) {
							decimal before = ViewState.Number;
							_onDigitInput( Digit.Zero );
							// Stops when a zero no longer raises the number, such as when the
							// state refuses the digit, so the loop cannot spin forever.
							if( ViewState.Number <= before )
								break;
						}
					} else {
						while( ViewState.Number > newEdgeValue ) {
							decimal before = ViewState.Number;
							onBackButton();
							// Stops likewise when back no longer lowers the number.
							if( ViewState.Number >= before )
								break;
						}
					}
				};
			}
		}

		/// <summary>
		/// Setting the lambda-wired click fields to null also drops any other handler attached to
		/// them.
		/// </summary>
		public override void unwireEvents() {
			unwireUnitButtonEvents();

			button0.click -= onNumberClick;
			button1.click -= onNumberClick;
			button2.click -= onNumberClick;
			button3.click -= onNumberClick;
			button4.click -= onNumberClick;
			button5.click -= onNumberClick;
			button6.click -= onNumberClick;
			button7.click -= onNumberClick;
			button8.click -= onNumberClick;
			button9.click -= onNumberClick;
			buttonDot.click = null;
			buttonFlipSign.click = null;
			buttonBack.click = null;
			unwireRulerScroller();
		}

		private void unwireUnitButtonEvents() {
			foreach( UnitsNumpadButton ubutton in unitButtons )
				ubutton.click = null;
		}

		private void unwireRulerScroller() {
			if(rulerScroller != null)
				rulerScroller.EdgeNumberChange = null;
		}


		#region Object Layout
		/// <summary>
		/// realBounds always starts at (0,0), so both paddings start at 0 and only change further
		/// down.
		/// </summary>
		public override void LayoutSubviews() {
			double paddingAtLeft = realBounds.x;
			double paddingAtTop = realBounds.y;

			// The narrowest of four widths is used. For example, frame 400, renderFrame 380,
			// parent 800 and root 1024 give 380.
			var renderWidthCandidates = new List<double>();
			renderWidthCandidates.Add(frame.width);
			renderWidthCandidates.Add(renderFrame.width);
			renderWidthCandidates.Add(superview()?.frame.width ?? frame.width);
			renderWidthCandidates.Add(topmost().frame.width);
			renderWidthCandidates.Sort();
			var availableRealSpaceWidth = renderWidthCandidates[0] - paddingAtLeft * 2;

			// With 380 available: horizontal mode gives 190, vertical mode gives 380 − 12 = 368.
			double targetNumpadWidth = Math.Round(IsHorizontalNumpadMode ?
				availableRealSpaceWidth / 2  :
				(availableRealSpaceWidth - 6 * 2));

			// 368 / 6 = 61.33 rounds to 61, and 190 / 3 rounds to 63. A key is never wider than
			// 150.
			double buttonSize = Math.Min(150, Math.Round(targetNumpadWidth / (IsHorizontalNumpadMode ? 3 : 6)));

			double columnSeparator = spacing;
			double rowSeparator = spacing;
			// With spacing 6 and keys of 61: 0 + 12 + 61 = 73, the bottom edge of the ruler's
			// area.
			double row_y = paddingAtTop + rowSeparator * 2 + buttonSize;
			double row_x = paddingAtLeft + columnSeparator;


			// Don't place the numpad off-screen, even if the screen is smaller than we expected
			if(row_y + buttonSize * (IsHorizontalNumpadMode ? 4 : 5) > frame.height - 10)
				buttonSize = Math.Round( (availableRealSpaceWidth - (row_y + buttonSize) / 5) / 6);

			// Places the unit row and the keypad cells with the size just worked out.
			layoutGridButtons(row_x, buttonSize, targetNumpadWidth);

			// Assume the rectangle of buttons is centered horizontally in the parent view
			var numpadWidth = buttonSize / (!IsHorizontalNumpadMode ? 6 : 3) * (!IsHorizontalNumpadMode ? 5 : 3) - columnSeparator;
			paddingAtLeft = realBounds.x - Math.Round((numpadWidth) / 2);
			layoutGridButtons(row_x, buttonSize, targetNumpadWidth);

			// Position the flyout numpad such that it won't appear at the bottom of the screen.
			if((row_y + buttonSize * (IsHorizontalNumpadMode ? 4 : 5)) >
					(superview()?.frame.height ?? frame.height) -
					paddingAtBottomOfScreen)
			{
				// Math.Min(0, …) only ever moves the view up. A parent 300 high and a keypad
				// bottom of 73 + 61·5 = 378 move the frame up by 78; a parent 600 high leaves it
				// in place.
				translate(0, Math.Min(0, (superview()?.frame.height ?? frame.height) -
					paddingAtBottomOfScreen - (row_y + buttonSize * (IsHorizontalNumpadMode ? 4 : 5))
				));
				// After the move, the ruler starts half a key lower.
				paddingAtTop = realBounds.y + buttonSize / 2;
			}


			// The ruler fills the space right of the focused label, minus three key widths. For
			// example, a label at x 10 with width 100, a frame 400 wide and keys of 61 give x 110,
			// width 400 − 110 − 183 = 107 and height row_y − paddingAtTop.
			if(rulerScroller != null) {
				// With no label hit region the zero rectangle applies, so the ruler starts at the
				// left edge.
				var labelFrame = labelBinding?.Label?.maybeHitRegion ?? new rectangle(0, 0, 0, 0);
				paddingAtLeft = labelFrame.x + labelFrame.width;
				row_x = paddingAtLeft;
				var numpadGridButtonWidth = 3 * buttonSize;
				var rulerScrollerTotalWidth = frame.width - row_x - numpadGridButtonWidth;
				rulerScroller.setBounds(row_x, paddingAtTop,
					rulerScrollerTotalWidth, row_y - paddingAtTop);

				// Limits are converted into the units being typed. The ruler steps by powers of 2
				// only for feet, inches or yards, and only with standard fractions on.
				rulerScroller.setValue(ViewState.Number,
					 inViewUnits(ModelState?.MinValue),
					 inViewUnits(ModelState?.MaxValue),
					 showStandardFractions &&
					 ViewState.units is unit_info typing &&
					 (typing.Equals(LengthUnits.Foot.key) || typing.Equals(LengthUnits.Inch.key) || typing.Equals(LengthUnits.Yard.key)));
			}
		}

		/// <summary>
		/// Builds one list of cells: one per unit key that fits, then the keypad cells. Keys take
		/// the cells in list order, so the first keys of the reversed order sit on the unit row's
		/// cells.
		/// </summary>
		void layoutGridButtons(double left, double buttonSize, double targetNumpadWidth) {
			var gridLocations = new List<GridDescription>();
			var unitsBar = unitButtons;

			// Layout the row of unit buttons
			int r = 0;
			// Unit keys fit while x + size ≤ target. With keys of 61 and a target of 368, keys fit
			// at 0 through 305; the sixth, at 366, would end at 427 and is hidden.
			int x = 0;
			while(r < unitsBar.Count) {
				var ub = unitsBar[r];
				if( x + buttonSize <= targetNumpadWidth ) {
					ub.frame = new rectangle(left + x, realBounds.y, buttonSize, buttonSize);
					ub.prepareForMirroring();
					// A cell placed one key below the unit key drawn at realBounds.y.
					gridLocations.Add(new GridDescription { x = x + left, y = buttonSize, paddingX = 0, paddingY = buttonSize});
					ub.visible = true;
				} else
					ub.visible = false;
				x += (int)buttonSize;
				++r;
			}

			// Nine cells in a 3×3 block, centred around half the target width and two keys down.
			// For example, target 190 and keys of 63 give columns at 32, 95 and 158 and rows at
			// 126, 189 and 252.
			if(IsHorizontalNumpadMode) {
				gridLocations.AddRange((new GridDescription[] {
					new GridDescription { x = 0, y = 0, paddingX = 0, paddingY = 0},
					new GridDescription { x = 0, y = buttonSize, paddingX = 0, paddingY = 0},
					new GridDescription { x = 0, y = buttonSize * 2, paddingX = 0, paddingY = 0},
					new GridDescription { x = buttonSize, y = 0, paddingX = 0, paddingY = 0},
					new GridDescription { x = buttonSize, y = buttonSize, paddingX = 0, paddingY = 0},
					new GridDescription { x = buttonSize, y = buttonSize * 2, paddingX = 0, paddingY = 0},
					new GridDescription { x = buttonSize * 2, y = 0, paddingX = 0, paddingY = 0},
					new GridDescription { x = buttonSize * 2, y = buttonSize, paddingX = 0, paddingY = 0},
					new GridDescription { x = buttonSize * 2, y = buttonSize * 2, paddingX = 0, paddingY = 0}
				}).Map(_ => {
					_.x += Math.Round(targetNumpadWidth / 2 - buttonSize);
					_.y += Math.Round(buttonSize * 2);
					return _;
				}));
			} else {
				// Fifteen cells, five columns of three filled column by column. Each column's
				// right margin shrinks as the columns move right.
				gridLocations.AddRange((new GridDescription[] {
					new GridDescription { x = 0, y = 0, paddingX = buttonSize * 4, paddingY = buttonSize * 3},
					new GridDescription { x = 0, y = buttonSize, paddingX = buttonSize * 4, paddingY = buttonSize * 3},
					new GridDescription { x = 0, y = buttonSize * 2, paddingX = buttonSize * 4, paddingY = buttonSize * 3},

					new GridDescription { x = buttonSize, y = buttonSize * 0, paddingX = buttonSize * 3, paddingY = buttonSize * 3},
					new GridDescription { x = buttonSize, y = buttonSize * 1, paddingX = buttonSize * 3, paddingY = buttonSize * 3},
					new GridDescription { x = buttonSize, y = buttonSize * 2, paddingX = buttonSize * 3, paddingY = buttonSize * 3},

					new GridDescription { x = buttonSize * 2, y = buttonSize * 0, paddingX = buttonSize * 2, paddingY = buttonSize * 3},
					new GridDescription { x = buttonSize * 2, y = buttonSize * 1, paddingX = buttonSize * 2, paddingY = buttonSize * 3},
					new GridDescription { x = buttonSize * 2, y = buttonSize * 2, paddingX = buttonSize * 2, paddingY = buttonSize * 3},

					new GridDescription { x = buttonSize * 3, y = buttonSize * 0, paddingX = buttonSize, paddingY = buttonSize * 3},
					new GridDescription { x = buttonSize * 3, y = buttonSize * 1, paddingX = buttonSize, paddingY = buttonSize * 3},
					new GridDescription { x = buttonSize * 3, y = buttonSize * 2, paddingX = buttonSize, paddingY = buttonSize * 3},

					new GridDescription { x = buttonSize * 4, y = buttonSize * 0, paddingX = buttonSize, paddingY = buttonSize * 3},
					new GridDescription { x = buttonSize * 4, y = buttonSize * 1, paddingX = buttonSize, paddingY = buttonSize * 3},
					new GridDescription { x = buttonSize * 4, y = buttonSize * 2, paddingX = buttonSize, paddingY = buttonSize * 3},
				}).Map(_ => {
					_.x += left;
					_.y += Math.Round(buttonSize * 2);
					return _;
				}));
			}

			// Counts only the cells used. A key that finds no cell is hidden and does not advance
			// it.
			int i = 0;
			// Thirteen keys in reverse order. In horizontal mode with no unit keys there are nine
			// cells, so 4, 9, 8 and 7 get none and are hidden.
			foreach( var keypadButton in new IPortableView[] {
				button7, button8, button9,
				button4, button5, button6,
				button1, button2, button3,
				buttonDot, button0, buttonBack,
				buttonFlipSign}.Reverse()
			) {
				// Keys without a place in the grid (before a label is bound there are no unit keys) are not shown.
				((APortableView)keypadButton).hidden = i >= gridLocations.Count;
				if( i >= gridLocations.Count )
					continue;
				var g = gridLocations[i];
				++i;
				keypadButton.frame = new rectangle(g.x, g.y, buttonSize, buttonSize);
				((APortableView)keypadButton).margin = new Padding(0, g.paddingX,
					g.paddingY, 0);
				keypadButton.prepareForMirroring();
			}

			// Applies the current allow-negative flag, since layout runs after the key is made.
			updateFlipSignButtonVisibility();
		}

		/// <summary>
		/// A mutable class, so the Map lambdas can shift each cell in place and return the same
		/// object.
		/// </summary>
		private class GridDescription {
			public double x;
			public double y;
			public double sizex;
			public double sizey;
			public double paddingX;
			public double paddingY;
		}
		#endregion

		/// <summary>
		/// The one caller here passes usingFps false, so the ruler is set without powers of 2 on
		/// that path.
		/// </summary>
		private void setPickerValue(decimal value, decimal? minValue, decimal? maxValue, bool clearPicker, bool usingFps) {
			if(rulerScroller != null)
				rulerScroller.setValue(value, 
					minValue,
					maxValue,
					unitSettings.metric && usingFps);

			// An offset of 0 puts the ruler back at the value it was just given.
			if(clearPicker)
				rulerScroller.setCurrentValue(0, true);
		}

		protected void unsetFocusedLabel() {
			if(FocusedLabel != null) {
				FocusedLabel.focused = false;
				FocusedLabel = null;
			}
		}

		/// <summary>
		/// Does nothing for the label already focused. Any other label is unfocused first, so at
		/// most one is focused.
		/// </summary>
		protected void setFocusedLabel(Label label) {
			if(FocusedLabel != label) {
				unsetFocusedLabel();
				FocusedLabel = label;
			}
		}

		/// <summary>
		/// A unit with no unit system gets null styles, which the setters ignore, so its key keeps
		/// its default colors.
		/// </summary>
		private void applyStylesToUnitButtons() {
			foreach( var unitButton in unitButtons ) {
				unitButton.style = unitButton.unitInfo.system == UnitSystem.none ?
					null : styles.NumpadIconButtonStyle;
				unitButton.highlightStyle = unitButton.unitInfo.system == UnitSystem.none ?
					null : styles.NumpadIconHighlightedButtonStyle;
			}
		}

		/// <summary>
		/// Does nothing without a focused label.
		/// </summary>
		protected void updateViewStateFromModelState(bool clearPicker = true, bool preferCurrentViewState = false, bool animated = true) {
			if( labelBinding.FocusedLabel == null )
				return;

			ModelState = labelBinding.value;
			// With preferCurrentViewState, the number and separator flag are read back from
			// ViewState itself after this copy. Otherwise they come from a clone of the label's
			// value.
			ViewState.setValuesFrom(ModelState);
			var orgViewState = ViewState;
			if( !preferCurrentViewState )
				orgViewState = labelBinding.value.Clone();
			// The history is cleared before the number is set, so it starts from the reloaded
			// value.
			ViewState.resetHistory();
			// Set the view state first as the model state is live.
			ViewState.Number = orgViewState.Number;
			ViewState.decimalSeparatorHasBeenPressed = orgViewState.decimalSeparatorHasBeenPressed;
			OriginalState.Number = orgViewState.Number;

			// The key handlers pass false, so typing a digit neither resets the ruler nor rebuilds
			// the unit row.
			if( !clearPicker )
				return;

			var pickerValue = ModelState.Number;
			// Fractional and stops units reset the ruler even when the current view state is
			// preferred.
			if( ModelState.units?.measurementType == MeasurementType.fractional ||
				ModelState.units?.measurementType == MeasurementType.stops ||
				!preferCurrentViewState ) {
				setPickerValue(pickerValue,
					inViewUnits(ModelState.MinValue),
					inViewUnits(ModelState.MaxValue),
					true,
					false);
			}

			updateUnitButtons();

			// animate runs the delegate at once; the duration is 0 anyway.
			animate( .25 * 0, delegate() {
				updateFlipSignButtonVisibility();
			});
		}

		/// <summary>
		/// The ruler moves to the end of the subviews before the new unit keys are appended after
		/// it. The relayout then places them.
		/// </summary>
		private void updateUnitButtons() {
			_removeUnitButtons();
			toFront(rulerScroller);
			_createUnitButtons();
			layout();
		}

		private void _removeUnitButtons() {
			foreach( UnitsNumpadButton button in unitButtons )
				removeSubview(button);
			unitButtons.Clear();
		}

		/// <summary>
		/// Needs a bound value with units. The keys offered depend on its measurement type and,
		/// when unit settings exist, on the chosen unit's family; without settings the family
		/// passed is null.
		/// </summary>
		private void _createUnitButtons() {
			NumpadState state = labelBinding?.value;
			if( state?.units == null )
				return;

			IEnumerable<unit_info> primaryUnitsToDisplay =
				unit_info.getUnitsToDisplayInNumpadForMode( state.units.Value.measurementType.Value, unitSettings?.unitFor(state.units.Value.measurementType.Value).data?.Family );
			
			foreach( var unit_info in primaryUnitsToDisplay ) {
				var unitButton = new UnitsNumpadButton(this, unit_info);
				// Only the unit now being typed is highlighted.
				if( unit_info.Equals(state.units.Value) ) {
					unitButton.highlighted = true;
				}
				this.unitButtons.Add(unitButton);
				addSubview(unitButton);
			}
			// New keys are wired here, since wireEvents only covers the keys that existed when it
			// ran.
			wireUnitButtonEvents();

			applyStylesToUnitButtons();
		}

		/// <summary>
		/// The shown number is converted into the clicked unit; oldValue is the convert's out
		/// value.
		/// </summary>
		private void unitButtonClick(UnitsNumpadButton b) {
			decimal oldValue;
			var oldUnit = ModelState.units;
			var oldMode = ModelState.units?.measurementType;
			decimal newValue = ModelState.units.Value.convert(ViewState.Number, b.unitInfo, out oldValue);

			// Update the view state first.
			try {
				ViewState.units = b.unitInfo;
				ViewState.Number = newValue;
				// Passes clearPicker true, so the ruler is reset and the unit row rebuilt for the
				// new unit.
				commitUserValue(true);
				updateUnitButtons();
			} catch(Exception) {
				ViewState.units = oldUnit;
				ViewState.Number = oldValue;
			}
		}

		/// <summary>
		/// Writes, then reads back. A refused value was still put on the label as typed, so the
		/// read-back keeps what the user typed.
		/// </summary>
		private void commitUserValue(bool clearPicker) {
			// Sucesss raises events about the model state changing.
			updateModelUsingViewState();
			updateViewStateFromModelState(clearPicker);
		}

		/// <summary>
		/// Apply change from the view state to the model
		/// </summary>
		protected void updateModelUsingViewState() {
			// Does nothing without a focused label.
			var obj = labelBinding.FocusedLabel;
			if( obj == null )
				return;

			// Edits the label's live state object, then writes the typed value out.
			ModelState = labelBinding.value;
			ModelState.Number = ViewState.Number;
			ModelState.units = ViewState.units;
			writeViewStateToLabel();
		}

		/// <summary>
		/// Copies in the opposite direction to its name: the model state's number and separator
		/// flag go into ViewState.
		/// </summary>
		protected void updateModelStateUsingModel() {
			ViewState.Number = ModelState.Number;
			ViewState.decimalSeparatorHasBeenPressed = ModelState.decimalSeparatorHasBeenPressed;
		}

		/// <summary>
		/// Both shadow states exist from the start, so ViewState is never null; ModelState is set
		/// later.
		/// </summary>
		protected NumpadEditPortableView() : base() {
			styles = new NumpadStyles();
			ViewState = new NumpadState();
			OriginalState = new NumpadState();
		}


		#region Flip Sign
		/// <summary>
		/// Does nothing without a focus. Otherwise the label's next state shows its error, and the
		/// binding is told to redraw.
		/// </summary>
		public void Shake() {
			if(FocusedLabel == null)
				return;

			var so = FocusedLabel.nextState;
			so.DisplayErrorState = true; // an AxisState with no value restriction will allow (briefly) an invalid value (negative).
			labelBinding.invalidate();
		}

		private void enableFlipSignButton() {
			isFlipSignButtonEnabled = true;
		}

		/// <summary>
		/// Disables the key rather than hiding it.
		/// </summary>
		private void updateFlipSignButtonVisibility() {
			buttonFlipSign.disabled = !isFlipSignButtonEnabled;
		}
		#endregion
		#region Input Controls
		/// <summary>
		/// Only whole parts are compared. Going from 35 to 3 moves the ruler by 35 − 3 = 32.
		/// </summary>
		private void onBackButton() {
			decimal oldValue = decimal.Truncate(ViewState.Number);

			nativeView?.performHapticFeedback();
			// A back press the state refuses commits nothing.
			if( !ViewState.addOrUpdateDigit(Digit.Back) )
				return;

			commitUserValue(false);

			if( rulerScroller != null )
				this.rulerScroller.setCurrentValue(oldValue - decimal.Truncate(ViewState.Number), false);
		}

		private void onDecimalSeparator() {
			nativeView?.performHapticFeedback();
			if( !ViewState.pressDecimalSeparator() )
				return;

			commitUserValue(false);
		}

		/// <summary>
		/// Digit keys carry "0" to "9" as captions, so the parse gives the digit's number.
		/// </summary>
		private void onNumberClick(IPortableView _button) {
			var btn = (NumpadButton)_button;
			this._onDigitInput((Digit)int.Parse(btn.caption));
		}

		/// <summary>
		/// The highlighted text is cleared before the digit goes in, so typing 5 over a selection
		/// leaves 5.
		/// </summary>
		private void _onDigitInput(Digit d) {
			decimal oldValue = ViewState.Number;

			nativeView?.performHapticFeedback();
			replaceSelection();
			if( !ViewState.addOrUpdateDigit(d) )
				return;

			commitUserValue(false);

			// The ruler moves by the whole change: 3 to 35 moves it 32.
			if( rulerScroller != null )
				this.rulerScroller.setCurrentValue( (int)(ViewState.Number - oldValue), false );
		}

		private void onFlipSign() {
			// The whole part before the flip. 3 becomes −3, so the ruler moves by 3 − (−3) = 6.
			var oldValue = (int)ViewState.Number;

			nativeView?.performHapticFeedback();
			ViewState.FlipSign();

			commitUserValue(false);

			if(rulerScroller != null)
				this.rulerScroller.setCurrentValue((decimal)oldValue - ViewState.Number, false);
		}

		/// <summary>
		/// Gives the label a clone, so later key presses don't change the label's value object.
		/// </summary>
		private void raiseViewStateChangedEvent() {
			var newLabelState = ViewState.Clone();
			labelBinding.value = newLabelState;
		}
		#endregion

		private partial class UnitsNumpadButton : NumpadButton {
			public unit_info unitInfo { get; }

			/// <summary>
			/// The caption is the unit's display text, or its name id when there is none.
			/// </summary>
			public UnitsNumpadButton(NumpadEditPortableView numpad, unit_info unitInfo) : base(unitInfo.data?.Display ?? unitInfo.nameId, null) {
				this.unitInfo = unitInfo;
			}

			/// <summary>Whether the key is shown.</summary>
			public bool visible { set => hidden = !value; }

			/// <summary>The unit being typed in is highlighted.</summary>
			public bool highlighted { get => isSelected; set => setSelected(value); }

			/// <summary>
			/// Only colors that are set are applied, so a null stylesheet changes nothing.
			/// </summary>
			public stylesheet? style {
				set {
					if (value?.BackgroundColor != null) BackgroundColor = value.Value.BackgroundColor.Value;
					if (value?.ForegroundColor != null) TextColor = value.Value.ForegroundColor.Value;
				}
			}

			public stylesheet? highlightStyle {
				set {
					if (value?.BackgroundColor != null) selected_BackgroundColor = value.Value.BackgroundColor.Value;
					if (value?.ForegroundColor != null) selected_TextColor = value.Value.ForegroundColor.Value;
				}
			}
		}

		// The numpad's part that this program's portable view layer needs: its bounds, moving it, the settings of a
		// session (sign, decimals, limits, fractions, the highlighted text) and writing the typed value to the label.
		/// <summary>This view's bounds, in its own coordinates.</summary>
		rectangle realBounds => new rectangle(0, 0, frame.width, frame.height);

		/// <summary>This view's native view (made now if it is not yet).</summary>
		INativeView getNativeView() {
			// The empty callback only makes sure the native view exists before it is returned.
			nativeInit(() => { });
			return nativeView;
		}

		/// <summary>Whether values may be negative (the flip-sign key works).</summary>
		public bool allowNegative {
			// Before create the key doesn't exist yet; layoutGridButtons applies the flag once it
			// does.
			get => isFlipSignButtonEnabled;
			set {
				if (value)
					enableFlipSignButton();
				else
					isFlipSignButtonEnabled = false;
				if (buttonFlipSign != null)
					updateFlipSignButtonVisibility();
			}
		}

		/// <summary>How many digits may follow the separator.</summary>
		public int decimals { get => ViewState.decimals ?? NumberController.MAX_DIGITS; set => ViewState.decimals = value; }

		/// <summary>Whether a typed value outside the label's limits is refused.</summary>
		public bool configureMinAndMax { get; set; }

		/// <summary>Whether imperial lengths are typed and shown in standard fractions (the ruler steps by powers of 2).</summary>
		public bool showStandardFractions { get; set; }

		/// <summary>The part of the typed text that is highlighted: the next key replaces it.</summary>
		protected int selectionStart, selectionLength;

		/// <summary>
		/// Clears the whole typed text, not only the highlighted part. Setting the length to 0
		/// means only the first key after a selection replaces it.
		/// </summary>
		void replaceSelection() {
			if (selectionLength <= 0)
				return;
			ViewState.resetHistory();
			ViewState.controller.clear();
			selectionLength = 0;
		}

		/// <summary>The value typed, written to the label (and by it to the model) if it may be taken; else the label shows its error.</summary>
		protected bool writeViewStateToLabel() {
			// Without a binding or a unit, nothing is written.
			if (labelBinding == null || ViewState.units == null)
				return false;
			// Empty text, or just "-" after a sign flip, is never written. With limits on, a value
			// outside them shakes the label.
			if (ViewState.typedText.TrimStart('-').Length == 0 || (configureMinAndMax && ViewState.validationError != null)) {
				if (configureMinAndMax && ViewState.validationError != null)
					Shake();
				labelBinding.value = ViewState.Clone(); // kept as typed until it may be taken
				return false;
			}
			if (FocusedLabel != null)
				FocusedLabel.nextState.DisplayErrorState = false;
			// An empty entry writes null rather than 0.
			labelBinding.writeToModel(ViewState.isNull ? null : (double?)ViewState.Number, ViewState.units.Value);
			// The label's value while it is edited is the number as typed (separator, trailing zeros); the model's is read again when a session binds it or a drag changed it.
			labelBinding.value = ViewState.Clone();
			return true;
		}

		/// <summary>A limit, in the units being typed.</summary>
		decimal? inViewUnits(value_with_units? v) {
			// Returns null for a missing limit or unit, which means no limit.
			if (v == null || ViewState.units == null)
				return null;
			return (decimal)UnitConversions.fromInternalUnits(v.Value.value, ViewState.units.Value);
		}

		void translate(double dx, double dy) {
			var f = frame;
			frame = new rectangle(f.x + dx, f.y + dy, f.width, f.height);
		}

		/// <summary>
		/// Walks up to the root view, whose width is one of the layout's candidates.
		/// </summary>
		IPortableView topmost() {
			IPortableView v = this;
			while (v.superview() != null)
				v = v.superview();
			return v;
		}

		void layout() => relayout();

		/// <summary>Puts the view in front of the others.</summary>
		void toFront(IPortableView view) {
			// Remove returns false for a view that isn't a subview, so such a view is never added.
			if (subviews.Remove(view))
				subviews.Add(view);
		}

		/// <summary>Applies the changes; the portable layer draws the next frame with them (it has no animations).</summary>
		static void animate(double seconds, Action changes) {
			changes();
		}

		/// <summary>The space between the keys' rows and columns (a screen may take its theme's).</summary>
		public double spacing { get; set; } = 6;
	}

	/// <summary>
	/// Only the three ruler stylesheets are set, in the constructor; the others keep their default
	/// values.
	/// </summary>
	class NumpadStyles {
		public stylesheet main {get;}
		public stylesheet CloseButton {get;}
		public stylesheet CloseButtonHighlighted {get;}
		public stylesheet NumpadButtonStyle {get;}
		public stylesheet NumpadIconButtonStyle {get;}
		public stylesheet NumpadHighlightedButtonStyle {get;}
		public stylesheet NumpadIconHighlightedButtonStyle {get;}
		public stylesheet NumpadUnitButtonStyle {get;}
		public stylesheet NumpadSelectedUnitButtonStyle {get;}

		public stylesheet rulerStylesheet {get;}
		public stylesheet rulerStylesheet2 {get;}
		public stylesheet rulerStylesheetDark {get;}

		// The keys' look (NumpadButton): caption font and colors, background, border.
		public static stylesheet numpadLabelTextStyle => new stylesheet { Font = new Font("", 22), ForegroundColor = colors.Black };
		public static stylesheet numpadButtonLabel => new stylesheet { Font = new Font("", 17), ForegroundColor = colors.Black };
		public static stylesheet numpadButtonLabelDisabled => new stylesheet { Font = new Font("", 17), ForegroundColor = colors.LightGray };
		public static color numpadButtonBackgroundColor => colors.WhiteSmoke;
		public static color numpadButtonBorderColorSource => colors.LightGray;
		public static color numpadButtonTextActive => colors.DodgerBlue;
		public static double numpadButtonBorder => 1;

		/// <summary>
		/// Built again on each access. It shares every size with lightTheme and differs only in
		/// colors.
		/// </summary>
		static theme darkTheme { get {
			dimension iconFontSize = 2.0f;
			dimension height = .34f;
			return new theme {
				bg = color.transparent,
				bgActive = color.transparent,
				borderThickness = dimension.derivePercentageFromHeightOf( .50f, .417f ),
				borderRadius = dimension.derivePercentageFromHeightOf( 1.0f, .417f ),
				width = dimension.derivePercentageFromHeightOf( .50f, .417f ),
				height = .34f,
				spacing = .125f,
				spacingLeft = .25f,
                fontSize = .162f,

                textColor = color.mixTransparent(color.white25, color.white, .6f),
				errorColor = color.mixTransparent(color.orange50, color.orange, .8f),
				accentColor = color.mixTransparent(color.red50, color.red, 0.5f),
				iconColor = color.mixTransparent(color.white25, color.white, .8f),

				shadow = color.transparent,
				fgColor = color.transparent,
				activeFgColor = color.orange75,
				fgAccentColor = color.transparent,
				bgAccentColor = color.transparent,
				stripColor = color.transparent,

				highlightTextColor = color.mixTransparent(color.white25, color.white),
				highlightIconColor = color.white,
				highlightBgColor = color.gray20.withAlpha(0),
				highlightBgActive = color.gray20.withAlpha(.5f),
				highlightFgColor = color.transparent,

				gridSpacing = dimension.derivePercentageFromHeightOf( /* rulerWidth */1.0f,  /* y */1.1f) / 1,
				gridThickness = 1.5f / 6.5f,

				iconFontSize = iconFontSize * .8f,
				fieldWidth = iconFontSize * .8f,

				gridDimension = ratioDimension.derive(height / 8)
			};
		} }

		static theme lightTheme { get {
			dimension iconFontSize = 2.0f;
			dimension height = .34f;
			return new theme {
				bg = color.transparent,
				bgActive = color.transparent,
				borderThickness = dimension.derivePercentageFromHeightOf( .50f, .417f ),
				borderRadius = dimension.derivePercentageFromHeightOf( 1.0f, .417f ),
				width = dimension.derivePercentageFromHeightOf( .50f, .417f ),
				height = .34f,
				spacing = .125f,
				spacingLeft = .25f,
                fontSize = .162f,

                textColor = color.mixTransparent(color.white25, color.white25, .6f),
				errorColor = color.mixTransparent(color.orange50, color.orange, .8f),
				accentColor = color.mixTransparent(color.red50, color.red, 0.5f),
				iconColor = color.mixTransparent(color.white25, color.white, 0.8f),

				shadow = color.blue85.withNoHue().withNoHueDifference(color.white90),
				fgColor = color.blue85.withNoHue().withNoHueDifference(color.white90).withAlpha(.75f),
				activeFgColor = color.blue85.withNoHue().withNoHueDifference(color.white90).withAlpha(.45f),
				fgAccentColor = color.transparent,
				bgAccentColor = color.transparent,
				stripColor = color.blue85.withNoHue().withNoHueDifference(color.white90),

				highlightTextColor = color.blue50,
				highlightIconColor = color.highlightColor.withAlpha(1),
				highlightBgColor = color.gray20.withAlpha(0),
				highlightBgActive = color.gray70.withAlpha(.5f),
				highlightFgColor = color.transparent,

				gridSpacing = dimension.derivePercentageFromHeightOf( 1.0f,  1.1f),
				gridThickness = 1.5f / 6.5f,

				iconFontSize = iconFontSize * .8f,
				fieldWidth = iconFontSize * .8f,

				gridDimension = ratioDimension.derive(height / 8)
			};
		} }

		/// <summary>
		/// rulerStylesheet and rulerStylesheetDark come from the same theme with the same flags, so
		/// they match; rulerStylesheet2 uses the light theme.
		/// </summary>
		public NumpadStyles() {
			this.rulerStylesheet =
				darkTheme.apply2(jalrofen.core.config.theme.__RulerGrid | jalrofen.core.config.theme.IsNativeStyle | jalrofen.core.config.theme.SizeFromIndependent);
			this.rulerStylesheet2 =
				lightTheme.apply2(jalrofen.core.config.theme.__RulerGrid | jalrofen.core.config.theme.IsNativeStyle | jalrofen.core.config.theme.SizeFromIndependent);
			this.rulerStylesheetDark =
				darkTheme.apply2(jalrofen.core.config.theme.__RulerGrid | jalrofen.core.config.theme.IsNativeStyle | jalrofen.core.config.theme.SizeFromIndependent);
		}
	}
}

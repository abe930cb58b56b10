using System;
using System.Globalization;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.view;
using ixsavo.view.numpad;

namespace ixsavo.view.design.numpad {
	// The numpad's part that this program's portable view layer needs: its bounds, moving it, the settings of a
	// session (sign, decimals, limits, fractions, the highlighted text) and writing the typed value to the label.
	internal abstract partial class NumpadEditPortableView {
		/// <summary>This view's bounds, in its own coordinates.</summary>
		rectangle realBounds => new rectangle(0, 0, frame.width, frame.height);

		/// <summary>Whether values may be negative (the flip-sign key works).</summary>
		public bool allowNegative {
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

		void replaceSelection() {
			if (selectionLength <= 0)
				return;
			ViewState.resetHistory();
			ViewState.controller.clear();
			selectionLength = 0;
		}

		/// <summary>The value typed, written to the label (and by it to the model) if it may be taken; else the label shows its error.</summary>
		protected bool writeViewStateToLabel() {
			if (labelBinding == null || ViewState.units == null)
				return false;
			if (ViewState.typedText.TrimStart('-').Length == 0 || (configureMinAndMax && ViewState.validationError != null)) {
				if (configureMinAndMax && ViewState.validationError != null)
					Shake();
				labelBinding.value = ViewState.Clone(); // kept as typed until it may be taken
				return false;
			}
			if (FocusedLabel != null)
				FocusedLabel.nextState.DisplayErrorState = false;
			labelBinding.writeToModel(ViewState.isNull ? null : (double?)ViewState.Number, ViewState.units.Value);
			// The label's value while it is edited is the number as typed (separator, trailing zeros); the model's is read again when a session binds it or a drag changed it.
			labelBinding.value = ViewState.Clone();
			return true;
		}

		/// <summary>A limit, in the units being typed.</summary>
		decimal? inViewUnits(value_with_units? v) {
			if (v == null || ViewState.units == null)
				return null;
			return (decimal)UnitConversions.fromInternalUnits(v.Value.value, ViewState.units.Value);
		}

		void translate(double dx, double dy) {
			var f = frame;
			frame = new rectangle(f.x + dx, f.y + dy, f.width, f.height);
		}

		IPortableView topmost() {
			IPortableView v = this;
			while (v.superview() != null)
				v = v.superview();
			return v;
		}

		/// <summary>Puts the view in front of the others.</summary>
		void toFront(IPortableView view) {
			if (subviews.Remove(view))
				subviews.Add(view);
		}

		/// <summary>Applies the changes; the portable layer draws the next frame with them (it has no animations).</summary>
		static void animate(double seconds, Action changes) {
			changes();
		}

		private partial class UnitsNumpadButton {
			public UnitsNumpadButton(unit_info unitInfo) : base(unitInfo.data?.Display ?? unitInfo.nameId, null) {
				this.unitInfo = unitInfo;
			}

			/// <summary>The unit being typed in is highlighted.</summary>
			public bool highlighted { get => isSelected; set => setSelected(value); }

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
	}

	static class NumpadMirroring {
		/// <summary>In a right-to-left language, places the view at the mirrored position within its container.</summary>
		public static void prepareForMirroring(this IPortableView view) {
			if (!CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
				return;
			var container = view.superview();
			if (container == null)
				return;
			var f = view.frame;
			view.frame = new rectangle(container.frame.width - f.x - f.width, f.y, f.width, f.height);
		}
	}
}

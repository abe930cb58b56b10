using System;
using System.Threading;
using jalrofen.drawing;
using jalrofen.extensions.system.drawing;
using jalrofen.numerics;
using ixsavo.view.numpad;
using ixsavo.view.utils;
using ixsavo.view.beam.controller;
using System.Runtime.CompilerServices;

namespace ixsavo.view.beam {
	
	internal interface IBindableLabelController
		: ISelectableController {
		Label Label {
			get;
		}
		value_with_units MarkerValue {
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
			set {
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
		
		public abstract void invalidate();
		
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
			cursorTimer = new System.Threading.Timer (onCursorTimerTick);
			cursorTimer.Change (30, 30);
		}
		
		[MethodImpl (MethodImplOptions.NoInlining)]
		public void onStopEditing() {
			if (cursorTimer == null)
				return;
			cursorTimer.Dispose ();
			cursorTimer = null;
			invalidate ();
		}
		
		protected BindableLabelController() {
			label = new Label();
		}

		void onCursorTimerTick(object state) {
			cursorVisible = !cursorVisible;
			invalidate ();
		}
	}
}

/*
 * Handles presses on the diagrams, where the ruler is the only item a press can pick up and drag.
 * A press inside one of the ruler's hit regions selects the ruler and starts a drag. Moves update
 * the drag, and an end or cancel finishes it. Each visible change calls invalidate, which runs the
 * owner's hook directly with no null check, so invalidateHook must be set before any touch or
 * setRange. The class also converts between screen x in the plots view and places along the beam,
 * using xMin and xSpan from setRange, and snaps places to a grid of a hundredth of the span.
 */
using beamer.common;
using beamer.common.render;
using jalrofen.numerics;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.vectors;
using ixsavo.model.beam;
using ixsavo.model.calculation;
using ixsavo.model.cases;
using ixsavo.model.deflection;
using ixsavo.model.shear;
using ixsavo.view.beam;
using ixsavo.view.design.controller;
using ixsavo.view.design.diagrams;
using ixsavo.view.design.ruler;
using System;
using ixsavo.model.sections;
using ixsavo.model.forces;
using ixsavo.model.acceleration;
using ixsavo.model.gravity;
using ixsavo.model.torsion;
using ixsavo.model.lateral;
using ixsavo.view.design.controller.selectedLoad;
using Foundation;

namespace ixsavo.view.design.diagrams
{
    partial class DiagramsInteractionController : SelectableController
	{

		#region Variables

		private BeamDesignViewController _designViewController;

		public ixsavo.view.design.ruler.RulerController rulerController;
		private DiagramsView _view;

        private Action _invalidateHook;

		/// <summary>
		/// These hooks default to empty delegates so they can be called without null checks;
		/// syncNumpadWithTouchUpdate has no default and is always called through ?.Invoke.
		/// </summary>
		public Action triggerHapticResponse = () => { };

		public Action<rectangle> triggerStartOrUpdateNumpadMode = (frame) => { };
		public Action onUpdateEquationRange = () => { };
        public Action syncNumpadWithTouchUpdate;

		/// <summary>
		/// Built in the constructor; each throttled invoke ends in invalidate, so setRulerDirty
		/// asks for a delayed redraw rather than an immediate one.
		/// </summary>
		private readonly ixsavo.view.design.controller.ThrottledAction<object> rulerThrottle;

		private BindableLabelController _selectedMarker;
		/// <summary>
		/// The controller being dragged, set only through Selection so its selected flag is kept in
		/// step.
		/// </summary>
		private ITouchableController _selection;
		private ISelectableController _preselection;
		/// <summary>
		/// Set only when a press lands on a ruler region; move and end do nothing while it is
		/// false.
		/// </summary>
		private bool isDragging;
		/// <summary>
		/// Reset on every press; onClearSelectionConditionally keeps selectedMarker when this press
		/// picked up the ruler.
		/// </summary>
		private bool wasSelectionSetInTouchDown;
		private RulerPseudoModel _rulerModel;
		private double _xMin;
		private value_with_units _xSpan;

		static int rulerDelayMilliseconds { get; }

		#endregion

		#region Important Properties

		public BeamDesignViewController designViewController { set { _designViewController = value; } }

		public DiagramsView view { get { return _view; } set { _view = value; } }

		public Action invalidateHook { set { _invalidateHook = value; } }

		/// <summary>
		/// Forwards to rulerController, so rulerController must be assigned before this setter is
		/// used.
		/// </summary>
		public Action calculateRulerValues { set { rulerController.calculateRulerValues = value; } }

		public ixsavo.view.beam.BindableLabelController selectedMarker { get { return _selectedMarker; } private set { _selectedMarker = value; } }

		/// <summary>
		/// Clears the selected flag of the previous controller before flagging the new one, so no
		/// two controllers are left flagged through this setter.
		/// </summary>
		private ITouchableController Selection
		{
			set
			{
				if (_selection != null)
					_selection.selected = false;

				_selection = value;
				if (_selection != null)
					_selection.selected = true;
			}
		}

		public ISelectableController Preselection { get { return _preselection; } private set { _preselection = value; } }

		public bool interactiveReadOnlyMode { get; }

		/// <summary>Which way the ruler's labels go (set as the ruler lays them out).</summary>
		public SelectableController.Direction direction { get; set; }

		/// <summary>
		/// Stores the model and hands it to rulerController.initModel, so the ruler controller must
		/// exist first.
		/// </summary>
		public ixsavo.view.design.ruler.RulerPseudoModel rulerModel { set { _rulerModel = value; rulerController.initModel(value); } }

		public double xMin { get { return _xMin; } private set { _xMin = value; } }
		public value_with_units xSpan { get { return _xSpan; } private set { _xSpan = value; } }
		/// <summary>
		/// Reads through the design view controller, so designViewController must be set before
		/// this is read.
		/// </summary>
		public bool inFocus { get { return _designViewController.beamPanelController_viewInFocus; } }

		/// <summary>The user's units (the design screen's).</summary>
		public jalrofen.config.LightweightUserUnitsFacade userUnits { get { return _designViewController.userUnits; } }

		#endregion

        #region Event Wire Up
		public void wireUp()
		{
        }
        #endregion

		#region Gestures
        private Action syncExcessDiagram;

        public void TouchStart(touch_args args)
		{
			_uiTouchStart(args);
		}

		public void TouchMove(touch_args args)
		{
            _uiTouchMove(args);
		}

		public void TouchEnd(touch_args args)
		{
			_uiTouchEnd(args);
		}

		public void TouchCancel()
		{
			_uiTouchCancel();
		}

		/// <summary>
		/// Always drops the preselection; selectedMarker is cleared only when the current press did
		/// not select the ruler.
		/// </summary>
		public void onClearSelectionConditionally()
		{
			_uiPresetTouchCancel();
			if (!wasSelectionSetInTouchDown)
				selectedMarker = null;
		}

		#endregion

		// The ruler is the one thing on the diagrams a press picks up and drags.
		void _uiTouchStart(touch_args args)
		{
			wasSelectionSetInTouchDown = false;
			// No hit test without a ruler controller or in read-only mode, so nothing can be
			// dragged.
			if (rulerController == null || interactiveReadOnlyMode) return;

			foreach (var r in rulerController.getPrimaryHitRegions())
			{
				// Edges count as hits: a region at x 10 with width 20 accepts any x from 10 to 30
				// inclusive.
				if (args.location.x < r.x || args.location.x > r.x + r.width || args.location.y < r.y || args.location.y > r.y + r.height) continue;

				Selection = rulerController;
				Preselection = rulerController;
				wasSelectionSetInTouchDown = true;
				// The drag starts from the press location and velocity, and later moves are
				// measured against this start.
				rulerController.beginDraggingState(args.location, args.velocity);
				isDragging = true;
				triggerHapticResponse();
				invalidate();
				// The first region hit wins; any later regions are not tested.
				return;
			}
		}

		void _uiTouchMove(touch_args args)
		{
			if (!isDragging || _selection == null) return;

			// UpdateDrag reports whether the drag changed anything; only then is the ruler marked
			// dirty, the numpad synced and the view redrawn.
			if (_selection.UpdateDrag(args.location, args.velocity))
			{
				setRulerDirty();
				syncNumpadWithTouchUpdate?.Invoke();
				invalidate();
			}
		}

		void _uiTouchEnd(touch_args args)
		{
			if (!isDragging || _selection == null) return;

			isDragging = false;
			// The drag state ends before the equation range is refreshed, so the range reads the
			// ruler's final place.
			_selection.endDraggingState();
			onUpdateEquationRange();
			syncNumpadWithTouchUpdate?.Invoke();
			invalidate();
		}

		void _uiTouchCancel()
		{
			// A cancel does nothing unless a drag is running; it is sent to rulerController, the
			// only thing that can be dragged.
			if (!isDragging) return;

			isDragging = false;
			rulerController?.cancelDraggingState();
			invalidate();
		}

		void _uiPresetTouchCancel()
		{
			Preselection = null;
		}

		public DiagramsInteractionController()
		{
			// The throttle waits rulerDelayMilliseconds between redraws asked for through
			// setRulerDirty.
			rulerThrottle = new ixsavo.view.design.controller.ThrottledAction<object>(rulerDelayMilliseconds) { callback = _ => invalidate() };
		}

		#region APIs to communicate with the editor

		/// <summary>
		/// Called when our internal state has changed and we need to redraw.
		/// </summary>
		public void invalidate()
		{
			_invalidateHook();
		}

		/// <summary>
		/// Call whenever things have changed enough that the ruler should be redrawn. The redraw is throttled.
		/// </summary>
		public void setRulerDirty()
		{
			rulerThrottle.invoke();
		}

		// Screen x and the place along the beam (internal units): the plots span xMin..xMin+xSpan over their width.
		double plotLeft => _view?.plotsView?.Left ?? 0;

		double plotWidth => _view?.plotsView?.Width ?? 0;

		public value_with_units translateScreenToWorldX(double screenX)
		{
			// Beam units per screen pixel; zero-width plots give 0, which maps every x to xMin.
			// For example, xMin 0, xSpan 6 and width 300 give 0.02, so plotLeft + 150 maps to 3.
			var worldPerScreen = plotWidth > 0 ? xSpan.value / plotWidth : 0;
			return new value_with_units(xMin + (screenX - plotLeft) * worldPerScreen, xSpan.units, xSpan.displayUnits);
		}

		public value_with_units translateScreenHorizontalToWorld(double screenX) => translateScreenToWorldX(screenX);

		public double translateWorldToScreen(RulerPseudoModel model)
		{
			if (!(plotWidth > 0) || !(xSpan.value > 0)) return plotLeft;
			// The inverse of translateScreenToWorldX: position 3 with xMin 0, xSpan 6 and width
			// 300 gives plotLeft + 150. A width or span that is not positive (or is NaN) falls
			// back to plotLeft.
			return plotLeft + (model.position.value - xMin) / xSpan.value * plotWidth;
		}

		/// <summary>The ruler's values are measured against the span shown (its right end).</summary>
		public void translateScreenToWorldHorizontal(RulerPseudoModel model)
		{
			// The reference is the right end of the shown span, kept in the span's units.
			model.displayReferencePosition = new value_with_units(xMin + xSpan.value, xSpan.units, xSpan.displayUnits);
		}

		/// <summary>A place along the beam, kept on the span and on a grid of a hundredth of it.</summary>
		public value_with_units snapToGrid(value_with_units x)
		{
			// A span that is not positive has no grid, so the input comes back unchanged.
			if (!(xSpan.value > 0)) return x;
			var step = xSpan.value / 100;
			// Rounds to the nearest hundredth of the span, measured from xMin. For example, xMin 0
			// and span 6 give a step of 0.06, and 1.234 becomes 21 steps, which is 1.26.
			// Math.Round sends exact halves to the even step.
			var snapped = xMin + System.Math.Round((x.value - xMin) / step) * step;
			// Clamps to xMin..xMin+xSpan, so a drag past either end stops at that end.
			return new value_with_units(System.Math.Min(System.Math.Max(snapped, xMin), xMin + xSpan.value), xSpan.units, xSpan.displayUnits);
		}

		public void setRange(double xMin, value_with_units xSpan)
		{
			// Both ends are stored before the redraw, so the redraw and later conversions use the
			// new range.
			this.xMin = xMin;
			this.xSpan = xSpan;

			invalidate();
		}
		#endregion
	}
}

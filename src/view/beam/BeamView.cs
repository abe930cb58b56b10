/*
 * Lays out and draws a beam sketch, with the beam's loads and supports, as two layers: a main view
 * (rootView) and a front layer for labels, markers and vertical guide lines. A design model is
 * turned into one controller and one LoadView per load or support. Each change to that list
 * refreshes loadControllers and the cached allLoadsSorted array that the drawing code walks.
 * Layout runs from the bounds setter through frontLayerScreenSize, which places the beam ends
 * beamA and beamB, and then _layout, which sizes the frame, length component and displacement
 * markers. The editor and intro modes paint through draw(IGraphics), and read-only mode paints
 * through drawContent. Redraws are queued through rootView.invalidate and the controller's
 * invalidateFrontLayer callback.
 */
using CoreGraphics;
using Foundation;
using System.Threading;
using System.Linq;
using jalrofen.vectors;
using jalrofen.extensions;
using jalrofen.app.mode.view;
using jalrofen.view;
using beamer.view_model.beam;
using jalrofen.numerics.number_formatting;
using jalrofen.config;
using beamer.model.render;
using jalrofen.drawing;
using ixsavo.model.geometry;
using ixsavo.mode_interface;
using jalrofen.extensions.system.drawing;
using jalrofen.numerics.ex.display;
using ixsavo.model.solver.constraint_result;
using ixsavo.view.utils;
using ixsavo.model.solver;
using ixsavo.model.design;
using ixsavo.view.components;

using beamer.model.crosssection.ex;
using ixsavo.view.design.geometry;
using jalrofen.belvotor;
using ixsavo.view.Belvotor;
using ixsavo.view.Belvotor.f32_manager;
using jalrofen.drawing.ex;
using ixsavo.view.beam.buttons;
using static Belvotor.Helpers.StringHelper;
using ixsavo.view.beam.controller;
using static Belvotor.Debug.DebugLogger;
using ixsavo.view.beam.length;
using System.Runtime.CompilerServices;
using ixsavo.view.numpad;
using static Belvotor.Thread.ThreadExtensions;
using System;
using System.Collections.Generic;
using jalrofen.numerics;
using ixsavo.model.design.loads;
using ixsavo.view.beam.loads;
using beamer.common.render;

namespace ixsavo.view.beam {
	internal partial class BeamView {
		
		#region Vars
		/// <summary>
		/// Most calls through this controller use ?., so they do nothing while it is unset.
		/// </summary>
		controller.BeamInteractionController controller_;

		LightweightUserUnitsFacade userUnits_;
		jalrofen.app.number_display_formatting notation_;
		
		/// <summary>
		/// Stored on each draw(IGraphics) call; drawFrontLayer passes it to layoutMagnitudeLabels,
		/// so labels use the factory from the most recent main-layer draw.
		/// </summary>
		public jalrofen.drawing.IG graphicsFactory;
		
		public readonly controller.LoadViewModelController loadViewModelController = new controller.LoadViewModelController();
		public readonly controller.DistributedForceLabelService distributedForceLabelService = new controller.DistributedForceLabelService();
		
		ixsavo.view.beam.controller.AbstractLoadOrSupportInteractionController[] loadControllers_;
		/// <summary>
		/// Write-only; the array is also handed to loadViewModelController so that
		/// exportSortedControllers works on the same controllers.
		/// </summary>
		public ixsavo.view.beam.controller.AbstractLoadOrSupportInteractionController[] loadControllers {
			set {
				loadControllers_ = value;
				loadViewModelController.loadControllers = value;
			}
		}

		public readonly controller.BeamWeightViewController beamWeightViewController;
		
		ixsavo.model.design.IBeamSetupModel designModel_;
		/// <summary>
		/// The setter keeps loadViewModelController's copy in step; beamLength reads designModel_,
		/// so this must be set before any layout.
		/// </summary>
		public ixsavo.model.design.IBeamSetupModel designModel {
			get {return designModel_;}
			set {
				designModel_ = value;
				loadViewModelController.designModel = value;
			}
		}
		
		beam_view_stylesheet stylesheet_;
		public beam_view_stylesheet stylesheet {
			get {return stylesheet_;}
			set {
				stylesheet_ = value;
				loadViewModelController.stylesheet = value;
			}
		}

		public readonly ixsavo.view.beam.buttons.AddLoadButtons addLoadButtons;
		ixsavo.view.beam.controller.AbstractLoadOrSupportInteractionController[] normalLoads;
		LabelLayout forceLabelLayout;
		public jalrofen.vectors.Vector maybeRenderBendingCurve;
		/// <summary>
		/// Static, so it is shared by every BeamView; read-only layout adds it to half the view
		/// height to place the beam line.
		/// </summary>
		public static double readOnlyHeightAdjustment;
		#endregion
		
		#region Layout
		jalrofen.drawing.rectangle frame_;
		jalrofen.drawing.rectangle frame {
			set {
				frame_ = value;
				rootView.frame = value;
			}
		}

		jalrofen.vectors.Vector screenSize_;
		public jalrofen.vectors.Vector ScreenSize {
			[MethodImpl (MethodImplOptions.NoInlining)]
			get {return screenSize_;}
		}
		/// <summary>
		/// Places the beam so that it spans the given width. Example: X = 600 and a length of 5
		/// give 120 screen units per unit, a half length of 2.5 and a half screen length of 300, so
		/// beamA.X = 0 and beamB.X = 600 for any positive length. A zero length makes the ratio
		/// infinite and the half length NaN.
		/// </summary>
		public jalrofen.vectors.Vector frontLayerScreenSize {
			set {
				var screenSize = value;
				screenSize_ = screenSize;
				var beamHalfLength = beamLength / 2;
				var ScreenToWorldTransform = screenSize.X / beamLength;
				var beamHalfScreenLength = beamHalfLength * ScreenToWorldTransform;
				var horizontalMargin = 50.0;
				// Usually the horizontal middle; only when half the width is exactly 50 is the
				// centre moved 50 to the left, to 0.
				beamCenter = horizontalMargin == screenSize.X / 2 ? (screenSize.X / 2) - horizontalMargin : screenSize.X / 2;
				// The beam line sits 225 units above the bottom of the given size, and both ends
				// share that y.
				var _beamA = new Vector(beamCenter - beamHalfScreenLength, screenSize.Y - 225);
				var _beamB = new Vector(_beamA.X + beamHalfScreenLength * 2, _beamA.Y);

				// The two markers are told their side here, on every resize.
				displacementMarkerViewLeft.isRight = false;
				displacementMarkerViewRight.isRight = true;
				
				beamA = _beamA;
				beamB = _beamB;
			}
		}
		
		/// <summary>
		/// Static, so every beam is drawn 15 units thick; screenBeamHalfThickness is therefore 7.5.
		/// </summary>
		public static double BeamHeight => 15;
		
		public double screenBeamCenter => beamA.Y;
		
		public double screenBeamHalfThickness => BeamHeight / 2;
		
		double screenLoadHeight_;
		/// <summary>
		/// Write-only; _layout sets it to the beam line's y, and the vertical-line and
		/// selected-load drawing use it as the bottom of the loads.
		/// </summary>
		public double screenLoadHeight {
			set {screenLoadHeight_ = value;}
		}
		
		Vector beamA_;
		Vector beamB_;
		public Vector beamA {
			get {return beamA_;}
			[MethodImpl (MethodImplOptions.NoInlining)]
			private set {beamA_ = value;}
		}
		public Vector beamB {
			get {return beamB_;}
			[MethodImpl (MethodImplOptions.NoInlining)]
			private set {beamB_ = value;}
		}
		
		/// <summary>
		/// Load positions such as controller.point.X are offsets from this left end.
		/// </summary>
		public Vector trimmedLoadLocationLeft => beamA;
		public Vector trimmedLoadLocationRight {
			[MethodImpl (MethodImplOptions.NoInlining)]
			get {
				return beamB;
			}
		}
		#endregion
		
		#region Button Handlers
		
		#endregion
		
		/// <summary>
		/// Throws if no design model has been set, so every path that lays out or scales the beam
		/// needs designModel first.
		/// </summary>
		double beamLength {
			[MethodImpl (MethodImplOptions.NoInlining)]
			get {return designModel_.beamLength.value;}
		}
		
		/// <summary>
		/// Screen units per model unit; with a 600-wide screen and a 5-unit beam this is 120.
		/// </summary>
		double ScreenToWorldTransform {
			[MethodImpl (MethodImplOptions.NoInlining)]
			get {
				return ScreenSize.X / beamLength;
			}
		}
		/// <summary>
		/// Dividing by the length and then multiplying by it again gives ScreenSize.X for any
		/// positive length, up to rounding; for example, 600 / 5 * 5 = 600.
		/// </summary>
		public double beamScreenWidth {
			[MethodImpl (MethodImplOptions.NoInlining)]
			get {
				var value = ScreenSize.X / beamLength * designModel_.beamLength.value;
				
				return value;
			}
		}
		
		double beamWidth => beamScreenWidth;

		jalrofen.drawing.rectangle renderFrame {
			[MethodImpl (MethodImplOptions.NoInlining)]
			get {
				return rootView.frame;
			}
		}
		public BeamViewState state;
		
		public readonly ixsavo.view.beam.buttons.ChangeConstraintTypeButtons changeConstraintTypeButtons;
		readonly ixsavo.view.beam.length.BeamLengthComponent beamLengthComponent;
		
		/// <summary>
		/// Half the model length, or the length divided by 2.6 on a small phone, capped at 300.
		/// Example: 800 gives 400, which is capped to 300; 520 on a small phone gives 200.
		/// </summary>
		double beamScreenLength {
			[MethodImpl (MethodImplOptions.NoInlining)]
			get {
				var value = (beamLength / ((PluginRoot.shared.deviceProperties.isSmallPhone) ? 2.6 : 2));
				value = (value > 300) ? 300 : value;
				return value;
			}
		}
		
		double buttonRowHeight {
			[MethodImpl (MethodImplOptions.NoInlining)]
			get {
				// Intro mode reserves no height for the button row.
				return isSketchIntroMode() ? 0 : loadViewModelController.fixedButtonHeightScreenUnits;
			}
		}
		
		public double beamCenter {
			[MethodImpl (MethodImplOptions.NoInlining)]
			get;
			private set;
		}
		
		readonly DisplacementMarkerView displacementMarkerViewLeft;
		readonly DisplacementMarkerView displacementMarkerViewRight;

		
		jalrofen.vectors.Vector Location {
			[MethodImpl (MethodImplOptions.NoInlining)]
			get {return rootView.frame.origin;}
		}

		/// <summary>
		/// Wires the callbacks: starting or ending a drag, and a lock-state change on the
		/// constraint buttons, redraw the main view, while label-marker changes redraw only the
		/// front layer.
		/// </summary>
		public BeamView() {
			loadViewModelController.onBeamAnchorInteractionControllerWillBeginDraggingState = loadActiveController => {
				queueDirtyViewRedraw ();
			};
			loadViewModelController.onBeamAnchorInteractionControllerWillEndDraggingState = currentBeamAnchorModelObject => {
				queueDirtyViewRedraw ();
			};
			changeConstraintTypeButtons = new ixsavo.view.beam.buttons.ChangeConstraintTypeButtons (this) {
				controller = loadViewModelController,
				onStateChange = newStateInputLocked => {
					// The new lock state is passed to the load controller before the redraw, so
					// the repaint sees it.
					loadViewModelController.unlockState = newStateInputLocked;
					queueDirtyViewRedraw ();
				}
			};
			
			displacementMarkerViewLeft = new DisplacementMarkerView {
				beamView = this
			};
			displacementMarkerViewRight = new DisplacementMarkerView {
				beamView = this
			};
			distributedForceLabelService.markersDidInvalidate = ()=>queueFrontLayerRedraw();
			distributedForceLabelService.markerIsControlledStateDidChange = ()=>queueFrontLayerRedraw();
			distributedForceLabelService.initialize ();
			distributedForceLabelService.references.PushA(distributedForceLabelService);

			loadViewModelController.references.PushA(loadViewModelController);

			// The constraint buttons are the first entry in buttonRows.
			buttonRows.Add(changeConstraintTypeButtons);
			addLoadButtons = new ixsavo.view.beam.buttons.AddLoadButtons (this);
			beamLengthComponent = new ixsavo.view.beam.length.BeamLengthComponent (this);
		}
		
		
		/// <summary>
		/// Lays out from the frame first, so beamA, beamB and the length component match the frame
		/// before painting.
		/// </summary>
		public void draw(IGraphics g, jalrofen.drawing.rectangle _frame) {
			_layout (_frame);
			draw (g);
		}

		/// <summary>
		/// The frame setter also sets rootView.frame, which renderFrame and Location read back.
		/// </summary>
		public void _layout(jalrofen.drawing.rectangle _frame) {
			frame = _frame;
			screenLoadHeight = screenBeamCenter;
			// The length component spans the beam's x range and sits at the beam's underside (beam
			// line y plus BeamHeight).
			beamLengthComponent.layout (beamA.x, beamB.x, beamA.y + BeamHeight);
			displacementMarkerViewLeft.layout ();
			displacementMarkerViewRight.layout ();
		}
		
		#region Drawing the UI
		/// <summary>
		/// Does nothing without a state. In read-only mode it only turns on beam-weight drawing and
		/// queues the front layer; the read-only painting itself is done in drawContent.
		/// </summary>
		public void draw(IGraphics g) {
			var readState = state;
			if (readState == null)
				return;

			var graphicsFactory = g.IG;
			this.graphicsFactory = g.IG;
			
			switch (appMode) {
			case AppMode.READ_ONLY:
				state.renderBeamWeight = true;
				queueFrontLayerRedraw ();
				break;
			case AppMode.EDITOR:
			case AppMode.INTRO: {
				showFrontLayer ();
				var loads = allLoadsSorted;
				// The clip to the view's size is pushed inside the save_restore scope, which the
				// using block closes before the hit regions and curve are handled.
				using (g.IG.save_restore ()) {
					g.IG.push_clip_region (new rectangle (0, 0, view_width, view_height));
					drawBeam (graphicsFactory, g);
					// Loads are painted in allLoadsSorted order, and the selected one is painted
					// again after them.
					drawLoads (g, loads);
					var selectedController = loadViewModelController.selectedLoadController;
					if (selectedController != null) {
		 				drawSelectedLoad (g, selectedController);
					}
				}
				updateHitRegions ();

				var bendingCurve = readState.maybeBendingCurve;
				// The one-element array filtered for null acts as a null check: the curve is drawn
				// only when the state holds one, and the break stops after it.
				foreach (var bendingCurve_ in new[] { bendingCurve }.Where (c => c != null)) {
					var bendingCurvePreRendered = global::ixsavo.view.beam.BeamViewCurveRenderer.shared.curveForBeam(rootView, beamA-beamB, BeamHeight, bendingCurve_);
					bendingCurvePreRendered.draw(beamA, g);
					break;
				}
				queueFrontLayerRedraw ();
				break;
			}	
			}
		}
		/// <summary>
		/// Draws labels and guides over the main view. Only the left marker's enabled flag decides
		/// whether the marker lines and labels are drawn, and each load view re-lays out its
		/// magnitude labels before its markers are drawn.
		/// </summary>
		public void drawFrontLayer(IGraphics g) {
			var readState = state;
			if (readState == null)
				return;

			if (displacementMarkerViewLeft.enabled) {
				displacementMarkerViewLeft.drawHorizontalLines(g);
				displacementMarkerViewLeft.drawLabels(g);
			}
			beamLengthComponent.draw (g);
			foreach (var loadView in loadViewList) {
				loadView.layoutMagnitudeLabels (graphicsFactory, screenLoadHeight_, forceLabelLayout);
				loadView.magnitudeMarker.draw (g, ForegroundColor);
				loadView.momentMarker.draw (g, ForegroundColor);
				loadView.springMarker?.draw (g, ForegroundColor);
			}
			
			var appMode_ = appMode;
			// The origin line and the stalk lines are drawn only in read-only and intro modes.
			if (appMode_ == AppMode.READ_ONLY || appMode_ == AppMode.INTRO) {
				drawHorizontalOriginLine (g);
				drawLoadVerticalLines (g);
			}
		}
		
		
		#endregion
		
		/// <summary>
		/// The selected controller's view must be in loadViewList, which the guard checks. Example:
		/// a display position of 2 at 120 screen units per unit puts location.x at 240 from the
		/// left end, half the beam's thickness below the line.
		/// </summary>
		void drawSelectedLoad(IGraphics g, ixsavo.view.beam.controller.AbstractLoadOrSupportInteractionController a) {
			var kind = a.Model.type;
			Vector location = trimmedLoadLocationLeft + new Vector (a.Model.displayReferencePosition.value * screenPerModelLength, screenBeamHalfThickness);
			var model = a.Model;
			var modelId = loadViewList.IndexOf (a.loadView);
			guardOfFatalCondition (modelId>=0);
			var point = a.point;
			if (a.isVertical) {
				a.loadView.render (g);
				
				// When the stalk is clicked, a marker w tall and size wide is drawn with its top w
				// above the beam line, centred on the load's point; otherwise a line runs from
				// just under the loads (screenLoadHeight_ + 1) to that point on the beam.
				if (a.stalkState == Stalk.State.CLICKED) {
					var w = stylesheet_.loadFollowMarkerHeightLessThanHalfOfCoordinateBar;
					
					var size = stylesheet_.loadFollowMarkerWidth;
					var _ = trimmedLoadLocationLeft + new Vector (point.x, 0);
					new rectangle (_ + new Vector (-(size / 2), -w), size, w).draw_(g, ForegroundColor);
				} else {
					g.line (PLine.make (new Vector (location.x, screenLoadHeight_ + 1), trimmedLoadLocationLeft + new Vector (point.x, 0)), stylesheet_.indicatorLineColor);
				}
				
			} else {
				a.loadView.render (g);
			}
			
		}
		
		/// <summary>
		/// Needs a non-null state, which it reads without a check. Because trimmedLoadLocationLeft
		/// is beamA, ends_ is the zero vector, and d_ points from beamA to beamB.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void drawBeam(IG graphicsFactory, IGraphics g) {
			var beamWidth = beamScreenWidth;
			var beamHeight = BeamHeight;
			
			var point = beamA;
			var state = this.state;
			var stateConstraintResults_ = state.maybeConstraintResults;
			var drawer = default(draw_beam);
			drawer = new draw_beam () {
				r_ = state.maybeRasterizedCrossSection,
				graphics_factory = graphicsFactory,
				ends_ = beamA - trimmedLoadLocationLeft,
				d_ = (beamB - beamA).direction,
				beam_length = beamWidth,
				beam_height = beamHeight,
				beam_weight = state.renderBeamWeight && !(state.resultsSummary == null || stateConstraintResults_ == null),
				scale = 1,
				style = state.mode == OpenCloseMode.NOT_CLOSED ? beam_view_style.beamWeight : beam_view_style.noBeamWeight,
			};
			drawer.draw(point: point, g: g);
		}
		void drawLoads(IGraphics g, ixsavo.view.beam.controller.AbstractLoadOrSupportInteractionController[] LoadsToDraw) {
			foreach (var item in LoadsToDraw) {
				item.draw(g);
			}
		}
		
		/// <summary>
		/// Moves the beam line to half the view height plus the static adjustment, keeping x; for
		/// example, a height of 300 and an adjustment of 10 give y = 160. It then re-lays out with
		/// the current frame so that the length component and markers follow.
		/// </summary>
		void setReadOnlyViewProperties(ixsavo.view.beam.controller.AbstractLoadOrSupportInteractionController[] loads) {
			beamA = new Vector (beamA.X, view_height / 2 + readOnlyHeightAdjustment);
			beamB = new Vector (beamB.X, beamA.Y);
			_layout (renderFrame);
			foreach (var load in loads)
				load.loadView.magnitudeMarker.hidden = labelVisibility == LabelVisibility.Invisible;
		}
		
		/// <summary>
		/// Null until loadViewsChanged first runs, so the paths that loop over it need
		/// constructViewFromModel or addLoadView to have run.
		/// </summary>
		public ixsavo.view.beam.controller.AbstractLoadOrSupportInteractionController[] allLoadsSorted {
			get;
			private set;
		} = null;
		/// <summary>
		/// Checks every pair of load boxes for overlap; 4 loads give 6 checks, and any overlap goes
		/// to guardOfFatalCondition. The controllers come from exportSortedControllers, offset by
		/// the render frame's origin.
		/// </summary>
		void updateHitRegions() {
			var allLoadsUnsorted = loadViewModelController.exportSortedControllers (renderFrame.origin);
			for (var i = 0; i < allLoadsUnsorted.Length; i++) {
				var item = allLoadsUnsorted [i];
				for (var j = i + 1; j < allLoadsUnsorted.Length; j++) {
					var item_ = allLoadsUnsorted [j];
					if (item.loadBoundingBox.intersectsWith(item_.loadBoundingBox))
						guardOfFatalCondition (new jalrofen.Error("Screen areas for Beam Loads overlap each other."), false);
				}

				// A load whose point is the zero vector gets no stalk box; otherwise the box
				// starts at the point's x from the left end and at the load box's top y, with the
				// size of uiSize.
				item.stalkBoundingBox = item.point == Vector.Zero ? default(rectangle?) : new rectangle (trimmedLoadLocationLeft + new Vector (item.point.X, item.loadBoundingBox.origin.Y), item.uiSize);
			}
		}
		
		/// <summary>
		/// Needs a non-null state here, because it reads state.mode without the check that draw
		/// makes. Read-only mode draws its boxes, beam and loads first; then, unless the mode is
		/// CLOSED, the front layer and the selection line follow in every mode.
		/// </summary>
		public void drawContent(IGraphics g) {

			switch (appMode) {
			case AppMode.READ_ONLY:
				var loads = allLoadsSorted;
				setReadOnlyViewProperties (loads);
				drawBoundingBoxes (g, loads);
				drawBeam (graphicsFactory, g);
				drawLoads (g, loads);
				break;
			}
			
			if (state.mode == OpenCloseMode.CLOSED)
				return;
			
			drawFrontLayer (g);
			
			if (loadViewModelController.selectedLoadController != null) {
				drawSelectionLoadVerticalLine (g);
			}

			
		}
		void drawBoundingBoxes(IGraphics g, ixsavo.view.beam.controller.AbstractLoadOrSupportInteractionController[] LoadsToDraw) {
			foreach (var item in LoadsToDraw) {
				var boundingBox = item.loadBoundingBox;
				// Both boxes are shifted by the root view's origin before they are filled.
				g.fillRect (boundingBox.translate_by_offset (rootView.frame.origin), beam_view_stylesheet.loadAreaMarkerColor);
				var stalkBoundingBox = item.stalkBoundingBox;
				if (stalkBoundingBox == null) 
					continue;
				g.fillRect (stalkBoundingBox.Value.translate_by_offset (rootView.frame.origin), beam_view_stylesheet.loadAreaMarkerColor);
			}
		}
		
		/// <summary>
		/// Draws only while the selected load's stalk is clicked, from the loads' bottom down to
		/// the beam line at the load's point.
		/// </summary>
		void drawSelectionLoadVerticalLine(IGraphics g) {
			var a = loadViewModelController.selectedLoadController;
			if (a.stalkState == Stalk.State.CLICKED) {
				var location = trimmedLoadLocationLeft + new Vector (a.point.X, 0);
				new vertical_line_drawer () {
					punch_out = backgroundColor,
					outline_color = ForegroundColor,
					foreground_color = stylesheet_.indicatorLineColor,
					height_of_load_bottom = screenLoadHeight_,
					height_of_beam_bottom_maybe = beamA.Y,
				}.draw(point: location, g: g);
			}
		}
		
		void drawLoadVerticalLines(IGraphics g) {
			var color = stylesheet_.stalkColor;
			var _ = trimmedLoadLocationLeft;
			foreach (var controller in allLoadsSorted) {
				var stalkState = controller.stalkState;
				var responderState = controller.responderState;
				// Only shown stalks of idle or dragging controllers get a line, and a controller
				// with interaction disabled gets the error colour.
				if (stalkState != Stalk.State.HIDDEN && (responderState == Button.ResponderState.IDLE || responderState == Button.ResponderState.DRAGGING)) {
					var color2 = !controller.enableInteraction ? stylesheet_.errorColor : color;
					var l = _ + new Vector (controller.intersectBeamPoint (beamScreenWidth).X, 0);
					var drawer = new vertical_line_drawer() {
						punch_out = backgroundColor,
						outline_color = ForegroundColor,
						foreground_color = color2,
						height_of_load_bottom = screenLoadHeight_,
						height_of_beam_bottom_maybe = beamA.Y,
					};
					drawer.draw(point: l, g: g);
				}
			}
		}

		void drawHorizontalOriginLine(IGraphics g) {
			var _ = trimmedLoadLocationLeft;
			// Runs from the beam's left end for beamWidth, which equals beamScreenWidth.
			g.line(PLine.make(_, _ + new Vector (beamWidth, 0)), stylesheet_.reactionLineColor);

		}

		// The view the beam is drawn in.
		public readonly APortableView rootView = new APortableView();

		public AppMode appMode = AppMode.EDITOR;
		public readonly List<LoadView> loadViewList = new List<LoadView>();
		public readonly beam_render_settings renderSettings = new beam_render_settings();
		public readonly beam_view_shared_data sharedData = new beam_view_shared_data();
		public bool IsAli;
		public bool addLoadMode;
		public bool displayLeftRightButtons;
		public Vector screenTotalBeamCorrection = Vector.Zero;
		// What another product's solver would give about the design (see OtherProductResults): neutral here.
		public readonly OtherProductResults design_model = new OtherProductResults();

		// The largest deflection of the latest results.
		public double maximum_safe_displacement;

		// The latest results: the beam is drawn bent by their deflections.
		deflection_66b_animator_and_differentiation deflection_;
		/// <summary>
		/// The value must not be null; a null analysis clears both the curve and the summary. A
		/// missing state is created first so that the results always have somewhere to go.
		/// </summary>
		public deflection_66b_animator_and_differentiation deflection_animator_and_differentiation {
			get {return deflection_;}
			set {
				deflection_ = value;
				state ??= new BeamViewState ();
				state.maybeBendingCurve = value.analysis?.bendingCurve;
				state.resultsSummary = value.analysis?.resultsSummary;
				queueDirtyViewRedraw ();
			}
		}

		// The rows of buttons that go with the beam.
		readonly List<ixsavo.view.beam.buttons.ButtonView> buttonRows = new List<ixsavo.view.beam.buttons.ButtonView>();

		ITouchableController selection_;
		// The load, support or button being touched.
		public ITouchableController Selection {
			get {return selection_;}
			// Every assignment queues a main-view redraw, even when it sets the same value again.
			set {
				selection_ = value;
				queueDirtyViewRedraw ();
			}
		}
		/// <summary>
		/// Null when the touched thing is not a load or support controller, such as a button.
		/// </summary>
		public AbstractLoadOrSupportInteractionController selection => selection_ as AbstractLoadOrSupportInteractionController;

		/// <summary>
		/// White until a native view exists.
		/// </summary>
		public color backgroundColor => rootView.nativeView == null ? colors.White : rootView.backgroundColor;
		public color ForegroundColor { get; set; } = colors.Black;

		/// <summary>
		/// Both sizes read as 0 until a native view exists.
		/// </summary>
		public double view_width => rootView.nativeView == null ? 0 : rootView.frame.Width;
		public double view_height => rootView.nativeView == null ? 0 : rootView.frame.Height;
		public double beamLengthInModelUnits => beamLength;
		// Screen units per model length unit (metre).
		public double screenPerModelLength => beamLength > 0 ? beamScreenWidth / beamLength : 0;
		/// <summary>
		/// Holds the beam's model length with the model's units and display units.
		/// </summary>
		public value_with_units view_width_as_feet => new value_with_units(beamLength, designModel_.beamLength.units, designModel_.beamLength.displayUnits);

		public double getScreenCenterY() => screenBeamCenter;

		// What BeamInteractionController does for the view.
		public Action modelChanged => controller_?.modelChanged;
		public value_with_units? minimumBeamLength => controller_?.minimumBeamLength;
		public void triggerComputation() => controller_?.triggerComputation();
		public void triggerHapticResponse() => controller_?.triggerHapticResponse();
		public void changeSelectionConstraintType(string constraintType) => controller_.changeSelectionConstraintType(constraintType);

		public bool isSketchIntroMode() => appMode == AppMode.INTRO;

		/// <summary>
		/// Queues both the main view and the front layer.
		/// </summary>
		public void invalidate() {
			queueDirtyViewRedraw ();
			queueFrontLayerRedraw ();
		}
		void queueDirtyViewRedraw() => rootView.invalidate ();
		void queueFrontLayerRedraw() => controller_?.invalidateFrontLayer?.Invoke ();
		void showFrontLayer() => rootView.hidden = false;

		// Measures label text in the labels' font.
		public label_measure_context labelViewSpaceFromRenderToScreen(string purpose) => new label_measure_context(new Font(jalrofen.app.Platform.Current?.IG?.FontFamily, RenderConstants.DefaultFontHeightAtScreenScale1));

		// Whether the model's supports allow another of the thing's kind: a beam takes one fixed support at each end.
		public bool supported_constraint_available(IThingOnABeam thing) {
			// Non-constraints, or any thing when there is no design, are always allowed. The count
			// excludes the support itself, so re-checking a support that is already in the design
			// does not count it. Example: adding a third FIXED support when two others exist gives
			// false.
			if (!(thing is ConstraintModel support) || designModel_ == null)
				return true;
			return support.type != LoadModelNames.FIXED || designModel_.supports.Count(s => s.type == LoadModelNames.FIXED && s != support) < 2;
		}

		// A point force's label is avoided when it would stand over the beam's left end.
		public bool shouldLabelBeAvoided(ixsavo.view.beam.glyphs.ForceGlyph glyph) => glyph.location != null && glyph.location.location.X <= 0;

		public void removeLoadFromView(AbstractLoadOrSupportInteractionController load) {
			// Removes every view whose controller is the given load; the model itself is not
			// changed here.
			loadViewList.RemoveAll (v => v.controller == load);
			loadViewsChanged ();
		}

		// Takes the view list's controllers as the loads drawn, left to right.
		void loadViewsChanged() {
			// loadControllers is set first so that exportSortedControllers sorts the new set; the
			// Vector.Zero origin differs from the render-frame origin that updateHitRegions uses.
			loadControllers = loadViewList.Select (v => v.controller).ToArray ();
			allLoadsSorted = loadViewModelController.exportSortedControllers (Vector.Zero);
			queueDirtyViewRedraw ();
		}

		// Makes a controller and view for each load and support of the model.
		public void constructViewFromModel(IBeamSetupModel model) {
			// The design is set before the views are built so that beamLength and the load
			// controller can see it, and earlier views are cleared first.
			designModel = model;
			state ??= new BeamViewState ();
			loadViewList.Clear ();
			// A design with no loads or supports of a kind may hold no set for them.
			foreach (var load in (IEnumerable<IThingOnABeam>)model.pointLoads ?? new IThingOnABeam[0])
				addLoadView (load);
			foreach (var load in (IEnumerable<IThingOnABeam>)model.distributedLoads ?? new IThingOnABeam[0])
				addLoadView (load);
			foreach (var support in (IEnumerable<IThingOnABeam>)model.supports ?? new IThingOnABeam[0])
				addLoadView (support);
			// Reassigning runs the bounds setter again, so the layout is redone with the new
			// design's length.
			bounds = bounds;
			loadViewsChanged ();
		}

		public AbstractLoadOrSupportInteractionController addLoadView(IThingOnABeam thing) {
			var controller = LoadViewFactory.controllerFor (thing);
			controller.beamView = this;
			controller.Model = thing;
			controller.loadView = LoadViewFactory.viewFor (thing);
			controller.loadView.bindToController (controller, this);
			// Needs a stylesheet; a support or load pen that is null falls back to a black pen 1
			// unit wide.
			controller.loadView.BasePen = (thing is ConstraintModel ? stylesheet.supportIconPen : stylesheet.loadIconPen) ?? new Pen (colors.Black, 1);
			loadViewList.Add (controller.loadView);
			loadViewsChanged ();
			return controller;
		}

		// What the home cards set: the design, the label visibility, and the size and place of the sketch.
		public double[] preferredSize = new double[] { 0, 0 };
		/// <summary>
		/// Holds x, y, width and height, in that order.
		/// </summary>
		double[] bounds_ = { 0, 0, 0, 0 };
		public double[] bounds {
			get {return bounds_;}
			set {
				bounds_ = value;
				// The view is laid out once it is on screen and has a design to scale the beam by.
				if (designModel_ == null || rootView.nativeView == null)
					return;
				// 50 px in from each side (room for the items at the beam's ends and, on the design card, the palette).
				frontLayerScreenSize = new Vector (value[2] - 2 * 50, value[3]);
				// frontLayerScreenSize puts the beam at 0 to the reduced width, so this shift
				// centres it. Example: a width of 700 gives a beam from 0 to 600, which becomes 50
				// to 650.
				beamA += new Vector (50, 0);
				beamB += new Vector (50, 0);
				_layout (new rectangle (value[0], value[1], value[2], value[3]));
			}
		}
		/// <summary>
		/// Copies the other three values, so the setter re-lays out with only the width changed.
		/// </summary>
		public void setWidth(double width) => bounds = new[] { bounds[0], bounds[1], width, bounds[3] };
		public void setHeight(double height) => bounds = new[] { bounds[0], bounds[1], bounds[2], height };
		public LabelVisibility labelVisibility = LabelVisibility.Visible;
		public void setLabelVisibility(LabelVisibility visibility) => labelVisibility = visibility;
		/// <summary>
		/// Switches to read-only before building, so that the next paint goes through the read-only
		/// path; the model must also implement IBeamSetupModel, or the cast throws.
		/// </summary>
		public void setDesignModel(BeamAnalysisModel model) {
			appMode = AppMode.READ_ONLY;
			constructViewFromModel ((IBeamSetupModel)model);
		}

		// The beam's length label, when the location is on it.
		public BindableLabelController beamLengthLabelAt(Vector location) => beamLengthComponent.labelAt (location);
	}
}

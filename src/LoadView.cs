using System;
using System.Linq;
using beamer.common;
using beamer.common.render;
using beamer.model;
using jalrofen;
using jalrofen.drawing;
using jalrofen.vectors;
using ixsavo.model.design;
using ixsavo.view.beam.controller;
using ixsavo.view.render;
using ixsavo.view.screens;
using ixsavo.view.beam.labelicon;
using ixsavo.view.beam.icons;

using ColorConstants = ixsavo.view.render.ColorConstants;
using jalrofen.numerics;
using ixsavo.model.design.loads;
using ixsavo.view.beam.glyphs;

namespace ixsavo.view.beam.loads
{
	/// <summary>
	/// LoadView contains a load or support and handles its rendering, its labels,
	/// and whether it's currently being dragged or render-snapping
	/// </summary>
	internal abstract partial class LoadView
	{
		/// <summary>
		/// Also overwritten from the controller whenever controller is set.
		/// </summary>
		public BeamView beamView;
		private AbstractLoadOrSupportInteractionController interactionController;
		protected BeamObjectLabelController magnitudeLabelController;
		protected BeamObjectLabelController momentLabelController;
		protected BeamObjectLabelController forceLabelController2;
		protected IBeamObjectLabelController springConstantLabelController;
		public LoadViewState currentState;
		public readonly LoadViewState nextState;
		public bool isOnBeamCenterline;
		public Vector dragVelocity;
		public bool isFalling;
		private bool wasBeingDragged;
		private bool wasTrimmedOff;
		public RenderState renderState;
		public bool isSelected;
		public bool isPreselected;
		public results_label? magnitudeLabel;
		public results_label? momentResultLabel;
		public results_label? forceLabel2;
		public results_label? springConstantLabel;
		public double beamViewscreenLoadHeight;
		public double beamViewscreenBeamHalfThickness;
		public bool isAtLeftEnd;
		public bool isAtRightEnd;
		public double intensity;
		public Vector touchLocationAdjustment;
		public double initialScreenDistanceBetweenOrigins;
		private Pen basePen;

		protected abstract string Label { get; }

		public abstract rectangle renderRectangle { get; }

		protected abstract void renderInTouchRectangle (IGraphics g, Pen p);

		public abstract void layoutMagnitudeLabels (IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout);

		/// <summary>
		/// Setting this replaces beamView with the controller's own, so the controller must have
		/// one.
		/// </summary>
		public AbstractLoadOrSupportInteractionController controller {
			get { return interactionController; }
			set {
				interactionController = value;
				beamView = value.beamView;
			}
		}
		
		public LengthLabelLayoutView lengthLabelLayoutView { get; }
		
		public BeamObjectLabelController leftPositionLabelController { get; private set; }
		public BeamObjectLabelController rightPositionLabelController { get; }
		// The label that shows a fixed support's moment reaction.
		public BeamObjectLabelController momentMarker => momentLabelController;
		// The label that shows and edits a spring support's stiffness.
		public BindableLabelController springMarker => springConstantLabelController as BindableLabelController;
		
		
		
		/// <summary>
		/// Entries may be null. Callers must skip them, and the order is fixed: right, left,
		/// magnitude, moment, second force, spring.
		/// </summary>
		protected virtual IBeamObjectLabelController[] PositionMarkers {
			get {
				return new IBeamObjectLabelController [] {
					rightPositionLabelController,
					leftPositionLabelController,
					magnitudeLabelController,
					momentLabelController,
					forceLabelController2,
					springConstantLabelController
				};
			}
		}
		
		/// <summary>
		/// True always enters BeingDragged. False only moves BeingDragged to queuedBeingDragged and
		/// leaves any other state alone.
		/// </summary>
		public bool isBeingDragged {
			set {
				if (value) {
					currentState = LoadViewState.BeingDragged;
				} else if (currentState == LoadViewState.BeingDragged) {
					currentState = LoadViewState.queuedBeingDragged;
				}
			}
		}
		
		/// <summary>
		/// Either value resets the state, so false also ends a drag. Both also zero all four
		/// heights.
		/// </summary>
		public bool isTrimmedOff {set {
				var tmpState = value ? LoadViewState.trimmedOffToTrash : LoadViewState.beamNotModifiedYet;
				currentState = tmpState;
				beamViewscreenLoadHeight = screenLoadHeight = screenForceLabelHeight = screenMomentHeight = 0;
			}}
		
		protected virtual Vector screenLoadOriginRecentered {
			get {
				return new Vector (modelXToScreen (modelPosition.getX ()), beamView.getScreenCenterY ());
			}
		}
		
		/// <summary>
		/// Null means the view has one origin; render then draws once.
		/// </summary>
		protected virtual Vector screenLoadOriginRecentered2 { get { return null; } }
		/// <summary>
		/// Moved by the touch adjustment and the beam correction, then back by the beam's half
		/// thickness.
		/// </summary>
		protected Vector screenLoadOriginTransformedForStretchy { get {
				return new Vector (screenLoadOriginRecentered.getX (), (screenLoadOriginRecentered + touchLocationAdjustment + beamView.screenTotalBeamCorrection).getY () - screenTotalBeamOuterSize);
			}}
		protected Vector screenLoadOrigin2TransformedForStretchy { get {
				if (screenLoadOriginRecentered2 == null) return null;
				return new Vector (screenLoadOriginRecentered2.getX (), (screenLoadOriginRecentered2 + touchLocationAdjustment + beamView.screenTotalBeamCorrection).getY () - screenTotalBeamOuterSize);
			}}
		
		
		/// <summary>
		/// Anchored at the load's point plus the same adjustments render uses. Only the size of
		/// renderRectangle is taken, not its offsets.
		/// </summary>
		public rectangle touchRectangle {
			get {
				Vector loadRenderSize = touchAdjustmentSize;
				return new rectangle (screenLoadOriginRecentered + touchLocationAdjustment + beamView.screenTotalBeamCorrection, loadRenderSize);
			}
		}
		
		/// <summary>
		/// Sets the Load's pen and pen for its label
		/// </summary>
		/// <value>The base pen.</value>
		public Pen BasePen {
			// Needs bindToController first, because the three label controllers must exist. The
			// label pens follow the state at the time of this set; a later state change needs
			// another set.
			set {
				basePen = value.Clone ();

				magnitudeLabelController.renderSettings.strokePen = colorForLoadAndState (value, currentState);
				momentLabelController.renderSettings.strokePen =  colorForLoadAndState (value, currentState);
				forceLabelController2.renderSettings.strokePen =  colorForLoadAndState (value, currentState);
			}
		}

		/// <summary>
		/// Only beamNotModifiedYet looks at the selection; trimmedOffToTrash falls to the default.
		/// </summary>
		private string cssClass {
			get {
				switch (currentState) {
				case LoadViewState.BeingDragged:
					return "BANANAS";
				case LoadViewState.queuedBeingDragged:
				case LoadViewState.beingRenderedSnappingToLoadEnds:
					return "raHi";
				case LoadViewState.beamNotModifiedYet:
					return (isSelected || isPreselected) ? "rahi" : "RA";
				default:
					return "override-style";
				}
			}
		}
		
		
		/// <summary>
		/// Makes the view anew for the model's constraint (a support whose type changed): the beam view draws the new kind.
		/// </summary>
		public void update_for_model(ixsavo.model.design.loads.AbstractLoadOrSupportModel constraint, value_with_units beamLength)
		{
			// Taken before the removal, so the same controller's model is what gets a new view.
			var controller = this.controller;
			beamView.removeLoadFromView (controller);
			beamView.addLoadView (controller.Model);
		}

		/// <summary>
		/// Saves information about the beamView and controller.
		/// Creates a default magnitude label (as a static label)
		/// and default moment label
		/// </summary>
		/// <param name="controller">Controller.</param>
		/// <param name="beamView">Beam view.</param>
		public virtual void bindToController (AbstractLoadOrSupportInteractionController _controller, BeamView _beamView)
		{
			// The order matters: controller then replaces beamView with the controller's, and the
			// labels below use that one. The spring label uses the beam view passed in.
			this.beamView = _beamView;
			this.controller = _controller;
			
			this.magnitudeLabelController = 
				new BeamObjectLabelController(beamView.labelViewSpaceFromRenderToScreen, beamView) {

				loadInteractionController = _controller,
				MarkerType = MarkerType.Magnitude1,
				};
			this.momentLabelController =
				new BeamObjectLabelController(beamView.labelViewSpaceFromRenderToScreen, beamView) {
					loadInteractionController = _controller,
				};
			this.forceLabelController2 =
				new BeamObjectLabelController(beamView.labelViewSpaceFromRenderToScreen, beamView) {
					loadInteractionController = _controller,
				};
			this.springConstantLabelController = 
				new SpringConstantLabelController {
					viewModelController = _controller,
					onInvalidate = _beamView.invalidate,
					onStoppedEditing = () => { _beamView.modelChanged?.Invoke(); _beamView.triggerComputation(); },
				};
			this.leftPositionLabelController =
				new BeamObjectLabelController(beamView.labelViewSpaceFromRenderToScreen, beamView) {
					loadInteractionController = _controller,
				};
			// The labels show the thing's values from the start (a spring its stiffness), before any results come.
			setLabelValues ();
			
		}
		
		
		public void render (IGraphics g)
		{
			renderApplyingTransforms (g,
				(preStretchG) => {
					// Restoring and then storing again gives each pass the state saved at the
					// start of renderApplyingTransforms.
					preStretchG.restore ();
					preStretchG.store ();
				},
				(postStretchG) => {
					postStretchG.undoStretch ();
				});
		}
		
		private void renderApplyingTransforms (IGraphics g, Action<IGraphics> preStretch, Action<IGraphics> postStretch)
		{
			g.store ();
			// The stretch factor is the pixel scale while in the touch rectangle, otherwise a
			// fixed 0.45.
			var stretchyF = (renderState == RenderState.InTouchRectangle) ? beamView.renderSettings.pixelToScreenScale : 0.45;
			var render = new Vector (modelXToScreen (modelPosition.getX ()), beamView.getScreenCenterY ()) +
				touchLocationAdjustment + beamView.screenTotalBeamCorrection;

			IGraphics stretchyg = (new StretchyGraphics (g, new StretchMath (render, new Vector (0, 1), stretchyF)));

			var loadPen = basePen;

			// A second origin is drawn first, offset to its x and 10 down, then translated back
			// before the main pass.
			if (screenLoadOrigin2TransformedForStretchy != null) {
				g.translate (new Vector (screenLoadOrigin2TransformedForStretchy.x, 10));
				preStretch (g);
				renderInTouchRectangle (stretchyg, loadPen);
				postStretch (g);
				g.translate (new Vector (-screenLoadOrigin2TransformedForStretchy.x, -10));
				
			}

			// Same sum as render; the translate by -render below undoes it exactly.
			g.translate (new Vector (modelXToScreen (modelPosition.getX ()), beamView.getScreenCenterY ()) + touchLocationAdjustment + beamView.screenTotalBeamCorrection);
			preStretch (g);
			renderInTouchRectangle (stretchyg, loadPen);
			postStretch (g);
			// clear the label icon rendering's scale
			g.undoLineScale ();
			g.translate (new Vector (-render.x, -render.y));

			var spacePerBeamLengthUnit = beamView.renderSettings.SpacePerBeamLengthUnit;

			double mag = 1;

			// Any non-zero SpacePerMomentUnit forces screenSign to 1. The left-end offset then
			// points the positive way whatever the value's sign.
			var screenSign = modelValue.value >= 0 ? 1 : -1;
			mag = beamView.renderSettings.SpacePerMomentUnit;
			if (Math.Abs (mag) > 0) {
				screenSign = 1;
			}

			// Worked: 10 per beam-length unit gives width 7.5 and a right offset of (15, 0). At
			// both ends the left-end branch below also runs and sets the left offset.
			if (isAtLeftEnd && isAtRightEnd) {
				var width = spacePerBeamLengthUnit * 0.75;
				magnitudeLabelController.rightOffset = new Vector (width * 2, 0 * spacePerBeamLengthUnit);
				magnitudeLabelController.alignPivot = RenderText.pivot.LEFT;
			}
			if (isAtLeftEnd) {
				var width = spacePerBeamLengthUnit * 0.75;
				magnitudeLabelController.leftOffset = new Vector (width, 0 * spacePerBeamLengthUnit).Scale (screenSign);
				magnitudeLabelController.alignPivot = RenderText.pivot.LEFT;
			} else if (isAtRightEnd) {
				var width = spacePerBeamLengthUnit * 0.75;
				magnitudeLabelController.rightOffset = new Vector (width, 0 * spacePerBeamLengthUnit).Reverse;
				magnitudeLabelController.alignPivot = RenderText.pivot.RIGHT;
			}
		}
		
		// the y coordinates are relative to screenOffset: they go down unlike the vector
		protected void layoutAndStyleMarkers (
			(results_label?, IBeamObjectLabelController)[] labels,
			IG graphicsFactory, double x,
			LabelLayout stringLineLayout,
			double largeLabelBaseline)
		{
			// Needs at least one entry. With no values only the first controller is hidden. Rows
			// are counted over present values only.
			var labelCount = labels.Count (tup => null != tup.Item1);
			if (labelCount == 0) {
				labels [0].Item2.hidden = true;
				return;
			}

			int labelRow = 0;
			foreach (var labelAndController in labels) {
				var result = labelAndController.Item1;
				var label = labelAndController.Item2;
				if (result.HasValue) {
					layoutAndStyleMarker (
						graphicsFactory, x,
						result.Value, label, stringLineLayout,
						labelCount, labelRow++, largeLabelBaseline);
					styleMarkerLabel (label, result.Value);
				}
			}
		}
		
		protected void layoutAndStyleMarker (IG graphicsFactory, double x,
			results_label label,
			IBeamObjectLabelController tmpLabelController,
			LabelLayout stringLineLayout,
			int expectedLabelCount,
			int labelRow,
			double largeLabelBaseline)
		{
			// Worked: baseline 60 and one label give stepping 60, and the range from 30 plus half
			// the edge margin to 60 is taken out.
			var stepping = largeLabelBaseline / expectedLabelCount;
			
			if (expectedLabelCount == 1) {
				tmpLabelController.LabelLayout = LabelLayout.getScreenCentered (x, -largeLabelBaseline - 0,
						yShift1:RenderConstants.LabelEdgeMarginHeight / 2,
						yShift2:RenderConstants.LabelInterRowMarginHeight,
						allowDrift:true,
						nudgeDirectionUp:false)
				.subtractYRange (new Range (stepping / 2 + RenderConstants.LabelEdgeMarginHeight / 2, stepping + 0));
			} else {
				// Only isFirst decides the placement, so every label after the first takes the
				// second row.
				var halfSteppingY = RenderConstants.LabelInterRowMarginHeight + RenderConstants.LabelEdgeMarginHeight / 2 + RenderConstants.DefaultFontHeightAtScreenScale1; 
				var midpointY = -largeLabelBaseline / 2;
				
				if (label.isFirst) {
					tmpLabelController.LabelLayout = LabelLayout.getScreenCentered (
							x,
							midpointY,
							halfSteppingY,
							0,
							allowDrift:true,
							nudgeDirectionUp:false);
					tmpLabelController.setInitialRowOffsetIndex (0, nudgeDirectionUp: false);
				} else {
					halfSteppingY *= -1;
					tmpLabelController.LabelLayout = LabelLayout.getScreenCentered (
							x,
							midpointY,
							halfSteppingY,
							0,
					allowDrift:true,
					nudgeDirectionUp:true);
					tmpLabelController.setInitialRowOffsetIndex (1, nudgeDirectionUp: true);
					// Follows the layout: the origin moves back by the negated step.
					tmpLabelController.labelLayout = tmpLabelController.labelLayout.adjustOriginY (halfSteppingY, -halfSteppingY);
				}
			}
		}
		
		/// <summary>
		/// Only swaps the "RM" and "RR" parts of the style class, so the class must not be null.
		/// </summary>
		private void styleMarkerLabel (IBeamObjectLabelController labelController, results_label labelInfo)
		{
			// results that belong to another object are styled as reactions and pivoted to the right
			if (labelInfo.belongsToObjectID.objectid != loadDelegate.externalID) {
				labelController.draggableStyleClass = null;
				labelController.styleClass = labelController.styleClass.Replace ("RM", "RR");
				labelController.LabelLayout = labelController.LabelLayout.pivotAndOffset (null, null, RenderText.pivot.RIGHT, null);
			} else {
				labelController.styleClass = labelController.styleClass.Replace ("RR", "RM");
				labelController.LabelLayout = labelController.LabelLayout.pivotAndOffset (null, null, RenderText.pivot.LEFT, null);
			}
		}
		
		/// <summary>
		/// this is for things unrelated to rendering that need to happen
		/// once per frame but don't fit with anything else
		/// </summary>
		public virtual void setReadOnlyProperties ()
		{
			setLabelValues ();
		}

		// The drag states of a load view (LoadView.currentState).
		public enum LoadViewState
		{
			beamNotModifiedYet,
			BeingDragged,
			queuedBeingDragged,
			beingRenderedSnappingToLoadEnds,
			trimmedOffToTrash
		}

		public double screenLoadHeight;
		public double screenForceLabelHeight;
		public double screenMomentHeight;
		// The value the view shows: the load's magnitude, or a support's reaction.
		public value_with_units modelValue;
		public bool IsBoundIteration;
		public int BindingIndex;
		public LineMarker[] bendingResultsDebugLines;
		// The load, support or beam weight's results, one label per iteration when bound.
		public bound_force_iteration BoundForceIteration = new bound_force_iteration();

		protected LoadView()
		{
			lengthLabelLayoutView = new LengthLabelLayoutView();
			touchLocationAdjustment = Vector.Zero;
			dragVelocity = Vector.Zero;
		}

		public AbstractLoadOrSupportInteractionController BindableController => interactionController;

		// Where the load's ends stand on screen (the second is the far end of a distributed load).
		protected Vector screenLoadOrigin => new Vector(modelXToScreen(modelPosition.getX()), beamView.getScreenCenterY());
		protected Vector screenLoadOrigin2 => interactionController.Model is LoadModelEx distributed ? new Vector(modelXToScreen(distributed.position2.value), beamView.getScreenCenterY()) : screenLoadOrigin;
		// The same ends in the view's own drawing frame, about its point on the beam (where render puts it).
		protected Vector localStart => new Vector(0, 0);
		protected Vector localEnd => screenLoadOrigin2 - screenLoadOrigin;

		// The force's touch geometry: counted from the beam's end when it stands there, pointing the way of its value.
		protected load_touch_state loadState => new load_touch_state
		{
			touch_rectangle_offset_x = new axial_offset { axialOrientation = isAtRightEnd ? axial_orientation.from_end : axial_orientation.from_start, value = localStart.x },
			pointingForward = screenSign >= 0,
			scaledArrowHeight = jalrofen_view_settings.forceMagnitudeArrowHeight * jalrofen_view_settings.forceMagnitudeDisplayScale,
			normalVector = new Vector(screenSign, 0),
		};
		protected load_touch_state touchState => loadState;

		// A results view's magnitude labels are not clicked: the second one (a distributed load's), and the hook cleared.
		protected Label previousMagnitudeLabel => forceLabelController2.Label;
		protected void clearHookedState() => magnitudeLabelController.Label.clearHookedState();

		// What a click on the view is about.
		public ClickTypes ClickType;

		// A touch on one of the view's labels selects its load.
		protected void labelInteraction(IBeamObjectLabelController label) => beamView.Selection = interactionController;

		// Draws the view again, on the beam view's front and back layers.
		public void invalidateFrontLayer() => beamView?.invalidate();
		public void invalidateBackLayer() => beamView?.invalidate();

		// The load's position as its position label edits it.
		public readonly position_marker positionMarker = new position_marker();

		// The glyph of the view's kind, at its place in fractions of the beam's length.
		public LoadGlyph glyph
		{
			get
			{
				// A new glyph on every read. Its place is the fraction of the beam's length.
				// Worked: position 3 on a beam of 12 gives 0.25; a length of 0 or less gives 0.
				var glyph = glyphFor(interactionController.Model.type);
				var length = beamView.beamLengthInModelUnits;
				glyph.location = new PointInRange { location = new point(length > 0 ? modelPosition.getX() / length : 0, 0) };
				glyph.location.SetBounds(0, 0, 1, 0);
				return glyph;
			}
		}

		static LoadGlyph glyphFor(string type)
		{
			switch (type)
			{
				case LoadModelNames.FIXED: return new FixedSupportGlyph();
				case LoadModelNames.HINGE: return new HingeSupportGlyph();
				case LoadModelNames.SPRING_SUPPORT: return new SpringSupportGlyph();
				case LoadModelNames.GERBER: return new GerberSupportGlyph();
				case LoadModelNames.FORCE: return new ForceGlyph();
				case LoadModelNames.MOMENT: return new MomentLoadGlyph();
				case LoadModelNames.DISTRIBUTED_FORCE: return new DistributedForceGlyph();
				// Any type not listed draws as a simple support.
				default: return new SimpleSupportGlyph();
			}
		}

		// The icon the view draws its load or support with.
		protected virtual IconRenderer icon => null;
		// The icon of its magnitude label: a force arrow, or a moment arc.
		protected virtual LabelIcon labelIcon => new ForceLabelIcon();

		public LoadView loadDelegate => this;
		public string magnitudeRenderLabel => magnitudeLabel?.value;
		public string externalID => interactionController?.Model?.id;

		// Where the thing stands, in model units along the beam.
		protected Vector modelPosition => new Vector(interactionController.Model.displayReferencePosition.value, 0);
		protected double supportCenterX => modelPosition.getX();
		/// <summary>
		/// Half the render width is taken to model units. Worked: width 16 at 20 per model unit
		/// puts the left edge 0.4 before the centre.
		/// </summary>
		protected double supportLeftX => supportCenterX - screenToModelLength(touchAdjustmentSize.x / 2);
		protected double supportRightX => supportCenterX + screenToModelLength(touchAdjustmentSize.x / 2);
		// How far above the beam its label sits, in beam heights.
		protected double leverArm => 2;
		/// <summary>
		/// Zero counts as positive.
		/// </summary>
		protected double screenSign => modelValue.value >= 0 ? 1 : -1;
		/// <summary>
		/// Display units first, then stored units, else the empty string.
		/// </summary>
		protected string Unit => modelValue.displayUnits?.data?.Display ?? modelValue.units.data?.Display ?? "";

		/// <summary>
		/// Worked: left edge at 50 and 20 per model unit put x = 3 at 110.
		/// </summary>
		protected double modelXToScreen(double x) => beamView.trimmedLoadLocationLeft.x + x * beamView.screenPerModelLength;
		double screenToModelLength(double screen) => screen / beamView.screenPerModelLength;

		protected Vector touchAdjustmentSize => new Vector(renderRectangle.Width, renderRectangle.Height);
		protected double screenTotalBeamOuterSize => beamView.screenBeamHalfThickness;

		/// <summary>
		/// An absolute tolerance of 1e-9, whatever the size of the values.
		/// </summary>
		protected static bool isEpsilonOrCloser(double a, double b) => Math.Abs(a - b) <= 1e-9;

		// A dragged load is drawn with the stylesheet's thicker pen.
		protected Pen colorForLoadAndState(Pen pen, LoadViewState state)
		{
			return state == LoadViewState.BeingDragged ? beamView.stylesheet.ThickerDraggedPen : pen;
		}

		public virtual void setLabelValues()
		{
			magnitudeLabelController.MarkerValue = modelValue;
		}

		protected void updateMagnitudeLabelIcon()
		{
			var labelIcon = this.labelIcon;
			var sign = screenSign;
			// The icon and sign are captured now. A later change of sign needs another call before
			// the label icon follows.
			magnitudeLabelController.Label.iconRenderingDelegate = (g, settings, location, size) => labelIcon.draw(g, settings, location, size, sign);
		}

		// Draws the icon in the touch rectangle, about the load's point on the beam.
		protected void drawIcon(IGraphics g, Pen pen)
		{
			var r = renderRectangle;
			var iconRenderer = icon;
			if (iconRenderer == null)
				return;
			if (iconRenderer is LoadIconRenderer shared)
			{
				// The icon is made anew on each read, so it gets the view and binding state before
				// every draw.
				shared.loadDelegate = this;
				shared.IsBoundIteration = IsBoundIteration;
				shared.BindingIndex = BindingIndex;
			}
			g.StoreTransform();
			// Moved by the rectangle's x only; its y goes to the icon as Location.y.
			g.TranslateTransform(r.X, 0);
			iconRenderer.draw(g, new Vector(0, r.Y), new Vector(r.Width, r.Height), modelValue.value, null, beamView.renderSettings.pixelToScreenScale, pen, screenLoadHeight, beamViewscreenBeamHalfThickness);
			g.ResetTransform();
		}

		internal virtual void drawBoundingBox(IGraphics g)
		{
			g.DrawRectangle(beamView.stylesheet.ThickerDraggedPen, touchRectangle.X, touchRectangle.Y, touchRectangle.Width, touchRectangle.Height);
		}

		/// <summary>Shows the support's reaction (newtons, up positive) from the last calculation on its magnitude label, in the units given,
		/// and its moment reaction (newton-metres; none: 0) on its moment label.</summary>
		public void showReaction(double force, double moment, unit_info? units, unit_info? momentUnits)
		{
			modelValue = new value_with_units(force, ForceUnits.Newton.key, units);
			// A moment of exactly 0 gives one label and no moment label. Any other moment gives
			// two labels, with the force first.
			var count = moment == 0 ? 1 : 2;
			magnitudeLabel = new results_label { modelValue = modelValue, modelValueType = results_label.ModelValueType.FORCE, reactionResultSign = Math.Sign(force), isFirst = true, expectedLabelCount = count, belongsToObjectID = new results_label.object_id { objectid = externalID } };
			momentResultLabel = moment == 0 ? null : new results_label { modelValue = new value_with_units(moment, MomentUnits.NewtonMeter.key, momentUnits), modelValueType = results_label.ModelValueType.MOMENT, reactionResultSign = Math.Sign(moment), isFirst = false, expectedLabelCount = count, belongsToObjectID = new results_label.object_id { objectid = externalID } };
			// Holds only the force label. Views that read results[BindingIndex] need BindingIndex
			// 0 after this.
			BoundForceIteration.results = new[] { magnitudeLabel.Value };
			magnitudeLabelController.MarkerValue = modelValue;
			momentLabelController.MarkerValue = momentResultLabel?.modelValue ?? default;
			magnitudeLabelController.hidden = false;
			momentLabelController.hidden = momentResultLabel == null;
			setReadOnlyProperties();
		}

		/// <summary>Shows the load's magnitude on its magnitude label, in the user's unit for it (none given: the default one).</summary>
		public void showMagnitude(jalrofen.config.LightweightUserUnitsFacade userUnits)
		{
			var magnitude = interactionController.magnitude;
			// The magnitude's units must carry data with a measurement type. A null userUnits
			// leaves the display unit unset.
			modelValue = new value_with_units(magnitude.value, magnitude.units, userUnits?.unitFor(magnitude.units.data.Value.measurementType.Value));
			magnitudeLabel = new results_label { modelValue = modelValue, modelValueType = results_label.ModelValueType.LOAD, isFirst = true, expectedLabelCount = 1, belongsToObjectID = new results_label.object_id { objectid = externalID } };
			magnitudeLabelController.MarkerValue = modelValue;
			magnitudeLabelController.hidden = false;
		}

		// The label that edits the load's magnitude.
		public BeamObjectLabelController magnitudeMarker => magnitudeLabelController;
	}
}

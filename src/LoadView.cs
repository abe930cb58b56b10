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

namespace ixsavo.view.beam.loads
{
	/// <summary>
	/// LoadView contains a load or support and handles its rendering, its labels,
	/// and whether it's currently being dragged or render-snapping
	/// </summary>
	internal abstract partial class LoadView
	{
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
		
		public bool isBeingDragged {
			set {
				if (value) {
					currentState = LoadViewState.BeingDragged;
				} else if (currentState == LoadViewState.BeingDragged) {
					currentState = LoadViewState.queuedBeingDragged;
				}
			}
		}
		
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
		
		protected virtual Vector screenLoadOriginRecentered2 { get { return null; } }
		protected Vector screenLoadOriginTransformedForStretchy { get {
				return new Vector (screenLoadOriginRecentered.getX (), (screenLoadOriginRecentered + touchLocationAdjustment + beamView.screenTotalBeamCorrection).getY () - screenTotalBeamOuterSize);
			}}
		protected Vector screenLoadOrigin2TransformedForStretchy { get {
				if (screenLoadOriginRecentered2 == null) return null;
				return new Vector (screenLoadOriginRecentered2.getX (), (screenLoadOriginRecentered2 + touchLocationAdjustment + beamView.screenTotalBeamCorrection).getY () - screenTotalBeamOuterSize);
			}}
		
		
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
			set {
				basePen = value.Clone ();

				magnitudeLabelController.renderSettings.strokePen = colorForLoadAndState (value, currentState);
				momentLabelController.renderSettings.strokePen =  colorForLoadAndState (value, currentState);
				forceLabelController2.renderSettings.strokePen =  colorForLoadAndState (value, currentState);
			}
		}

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
		/// Saves information about the beamView and controller.
		/// Creates a default magnitude label (as a static label)
		/// and default moment label
		/// </summary>
		/// <param name="controller">Controller.</param>
		/// <param name="beamView">Beam view.</param>
		public virtual void bindToController (AbstractLoadOrSupportInteractionController _controller, BeamView _beamView)
		{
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
			
		}
		
		
		public void render (IGraphics g)
		{
			renderApplyingTransforms (g,
				(preStretchG) => {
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
			var stretchyF = (renderState == RenderState.InTouchRectangle) ? beamView.renderSettings.pixelToScreenScale : 0.45;
			var render = new Vector (modelXToScreen (modelPosition.getX ()), beamView.getScreenCenterY ()) +
				touchLocationAdjustment + beamView.screenTotalBeamCorrection;

			IGraphics stretchyg = (new StretchyGraphics (g, new StretchMath (render, new Vector (0, 1), stretchyF)));

			var loadPen = basePen;

			if (screenLoadOrigin2TransformedForStretchy != null) {
				g.translate (new Vector (screenLoadOrigin2TransformedForStretchy.x, 10));
				preStretch (g);
				renderInTouchRectangle (stretchyg, loadPen);
				postStretch (g);
				g.translate (new Vector (-screenLoadOrigin2TransformedForStretchy.x, -10));
				
			}

			g.translate (new Vector (modelXToScreen (modelPosition.getX ()), beamView.getScreenCenterY ()) + touchLocationAdjustment + beamView.screenTotalBeamCorrection);
			preStretch (g);
			renderInTouchRectangle (stretchyg, loadPen);
			postStretch (g);
			// clear the label icon rendering's scale
			g.undoLineScale ();
			g.translate (new Vector (-render.x, -render.y));

			var spacePerBeamLengthUnit = beamView.renderSettings.SpacePerBeamLengthUnit;

			double mag = 1;

			var screenSign = modelValue.value >= 0 ? 1 : -1;
			mag = beamView.renderSettings.SpacePerMomentUnit;
			if (Math.Abs (mag) > 0) {
				screenSign = 1;
			}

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
			var stepping = largeLabelBaseline / expectedLabelCount;
			
			if (expectedLabelCount == 1) {
				tmpLabelController.LabelLayout = LabelLayout.getScreenCentered (x, -largeLabelBaseline - 0,
						yShift1:RenderConstants.LabelEdgeMarginHeight / 2,
						yShift2:RenderConstants.LabelInterRowMarginHeight,
						allowDrift:true,
						nudgeDirectionUp:false)
				.subtractYRange (new Range (stepping / 2 + RenderConstants.LabelEdgeMarginHeight / 2, stepping + 0));
			} else {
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
					tmpLabelController.labelLayout = tmpLabelController.labelLayout.adjustOriginY (halfSteppingY, -halfSteppingY);
				}
			}
		}
		
		private void styleMarkerLabel (IBeamObjectLabelController labelController, results_label labelInfo)
		{
			// results that belong to another object are styled as reactions and pivoted to the right
			if (labelInfo.belongsToObjectID.objectid != loadDelegate.externalID) {
				labelController.draggableSVG = null;
				labelController.svg = labelController.svg.Replace ("RM", "RR");
				labelController.LabelLayout = labelController.LabelLayout.pivotAndOffset (null, null, RenderText.pivot.RIGHT, null);
			} else {
				labelController.svg = labelController.svg.Replace ("RR", "RM");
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
	}
}

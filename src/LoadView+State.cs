using System;
using beamer.common.render;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.vectors;
using ixsavo.model.design.loads;
using ixsavo.view.beam.controller;
using ixsavo.view.beam.icons;
using ixsavo.view.beam.labelicon;
using ixsavo.view.beam.glyphs;

namespace ixsavo.view.beam.loads
{
	/// <summary>
	/// What LoadView and its load and support views share besides LoadView.cs: the drag states, where the
	/// load stands on screen, its value, and its icon.
	/// </summary>
	internal abstract partial class LoadView : ILoadIconDelegate
	{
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
		protected Vector ox => new Vector(0, 0);
		protected Vector ox2 => screenLoadOrigin2 - screenLoadOrigin;
		protected Vector wip1 => ox;

		// The force's touch geometry: counted from the beam's end when it stands there, pointing the way of its value.
		protected load_touch_state loadState => new load_touch_state
		{
			touch_rectangle_offset_x = new axial_offset { axialOrientation = isAtRightEnd ? axial_orientation.from_end : axial_orientation.from_start, value = ox.x },
			pointingForward = screenSign >= 0,
			scaledArrowHeight = jalrofen_view_settings.forceMagnitudeArrowHeight * jalrofen_view_settings.forceMagnitudeDisplayScale,
			normalVector = new Vector(screenSign, 0),
		};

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
				default: return new SimpleSupportGlyph();
			}
		}

		// The icon the view draws its load or support with.
		protected virtual IconRenderer icon => null;
		// The icon of its magnitude label: a force arrow, or a moment arc.
		protected virtual LabelIcon labelIcon => new ForceLabelIcon();

		public ILoadIconDelegate loadDelegate => this;
		public string magnitudeRenderLabel => magnitudeLabel?.value;
		public string externalID => interactionController?.Model?.id;

		// Where the thing stands, in model units along the beam.
		protected Vector modelPosition => new Vector(interactionController.Model.displayReferencePosition.value, 0);
		protected double supportCenterX => modelPosition.getX();
		protected double supportLeftX => supportCenterX - screenToModelLength(touchAdjustmentSize.x / 2);
		protected double supportRightX => supportCenterX + screenToModelLength(touchAdjustmentSize.x / 2);
		// How far above the beam its label sits, in beam heights.
		protected double leverArm => 2;
		protected double screenSign => modelValue.value >= 0 ? 1 : -1;
		protected string Unit => modelValue.displayUnits?.data?.Display ?? modelValue.units.data?.Display ?? "";

		protected double modelXToScreen(double x) => beamView.trimmedLoadLocationLeft.x + x * beamView.screenPerModelLength;
		double screenToModelLength(double screen) => screen / beamView.screenPerModelLength;

		protected Vector touchAdjustmentSize => new Vector(renderRectangle.Width, renderRectangle.Height);
		protected double screenTotalBeamOuterSize => beamView.screenBeamHalfThickness;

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
				shared.loadDelegate = this;
				shared.IsBoundIteration = IsBoundIteration;
				shared.BindingIndex = BindingIndex;
			}
			g.StoreTransform();
			g.TranslateTransform(r.X, 0);
			iconRenderer.draw(g, new Vector(0, r.Y), new Vector(r.Width, r.Height), modelValue.value, null, beamView.renderSettings.pixelToScreenScale, pen, screenLoadHeight, beamViewscreenBeamHalfThickness);
			g.ResetTransform();
		}

		internal virtual void drawBoundingBox(IGraphics g)
		{
			g.DrawRectangle(beamView.stylesheet.ThickerDraggedPen, touchRectangle.X, touchRectangle.Y, touchRectangle.Width, touchRectangle.Height);
		}
	}

	// A load's position as its label edits it: a value along a beam of the set length.
	internal class position_marker
	{
		public value_with_units length;
		public value_with_units value_0;

		// Sets the length the position runs along, from the beam's left end.
		public position_marker setLinearAscii(value_with_units length)
		{
			this.length = length;
			return this;
		}
	}

	// The results labels of a load or support, one per bound iteration.
	internal class bound_force_iteration
	{
		public results_label[] results = new results_label[0];
	}
}

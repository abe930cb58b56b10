using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.vectors;
using jalrofen.view;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.beam.controller;
using ixsavo.view.beam.loads;
using beamer.common.render;

namespace ixsavo.view.beam {
	/// <summary>
	/// What the beam view keeps besides BeamView.cs: its root view and mode, the loads and supports on it
	/// and their views, the selection, and the scale between the model and the screen.
	/// </summary>
	internal partial class BeamView {
		// The view the beam is drawn in.
		public readonly APortableView rootView = new APortableView();

		public AppMode appMode = AppMode.EDITOR;
		public readonly List<LoadView> loadViewList = new List<LoadView>();
		public readonly beam_render_settings renderSettings = new beam_render_settings();
		public readonly beam_view_shared_data sharedData = new beam_view_shared_data();
		public int GroupModelId;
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
			set {
				selection_ = value;
				queueDirtyViewRedraw ();
			}
		}
		public AbstractLoadOrSupportInteractionController selection => selection_ as AbstractLoadOrSupportInteractionController;

		public color backgroundColor => rootView.nativeView == null ? colors.White : rootView.backgroundColor;
		public color ForegroundColor { get; set; } = colors.Black;

		public double view_width => rootView.nativeView == null ? 0 : rootView.frame.Width;
		public double view_height => rootView.nativeView == null ? 0 : rootView.frame.Height;
		public double beamLengthInModelUnits => beamLength;
		// Screen units per model length unit (metre).
		public double screenPerModelLength => beamLength > 0 ? beamScreenWidth / beamLength : 0;
		public value_with_units view_width_as_feet => new value_with_units(beamLength, designModel_.beamLength.units, designModel_.beamLength.displayUnits);

		public double getScreenCenterY() => screenBeamCenter;

		// What BeamInteractionController does for the view.
		public Action modelChanged => controller_?.modelChanged;
		public value_with_units? minimumBeamLength => controller_?.minimumBeamLength;
		public void triggerComputation() => controller_?.triggerComputation();
		public void triggerHapticResponse() => controller_?.triggerHapticResponse();
		public void changeSelectionConstraintType(string constraintType) => controller_.changeSelectionConstraintType(constraintType);

		public bool isSketchIntroMode() => appMode == AppMode.INTRO;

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
			if (!(thing is ConstraintModel support) || designModel_ == null)
				return true;
			return support.type != LoadModelNames.FIXED || designModel_.supports.Count(s => s.type == LoadModelNames.FIXED && s != support) < 2;
		}

		// A point force's label is avoided when it would stand over the beam's left end.
		public bool shouldLabelBeAvoided(ixsavo.view.beam.glyphs.ForceGlyph glyph) => glyph.location != null && glyph.location.location.X <= 0;

		public void removeLoadFromView(AbstractLoadOrSupportInteractionController load) {
			loadViewList.RemoveAll (v => v.controller == load);
			loadViewsChanged ();
		}

		// Takes the view list's controllers as the loads drawn, left to right.
		void loadViewsChanged() {
			loadControllers = loadViewList.Select (v => v.controller).ToArray ();
			allLoadsSorted = loadViewModelController.exportSortedControllers (Vector.Zero);
			queueDirtyViewRedraw ();
		}

		// Makes a controller and view for each load and support of the model.
		public void constructViewFromModel(IBeamSetupModel model) {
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
			bounds = bounds;
			loadViewsChanged ();
		}

		public AbstractLoadOrSupportInteractionController addLoadView(IThingOnABeam thing) {
			var controller = LoadViewFactory.controllerFor (thing);
			controller.beamView = this;
			controller.Model = thing;
			controller.loadView = LoadViewFactory.viewFor (thing);
			controller.loadView.bindToController (controller, this);
			controller.loadView.BasePen = (thing is ConstraintModel ? stylesheet.supportIconPen : stylesheet.loadIconPen) ?? new Pen (colors.Black, 1);
			loadViewList.Add (controller.loadView);
			loadViewsChanged ();
			return controller;
		}

		// What the home cards set: the design, the label visibility, and the size and place of the sketch.
		public double[] preferredSize = new double[] { 0, 0 };
		double[] bounds_ = { 0, 0, 0, 0 };
		public double[] bounds {
			get {return bounds_;}
			set {
				bounds_ = value;
				// The view is laid out once it is on screen and has a design to scale the beam by.
				if (designModel_ == null || rootView.nativeView == null)
					return;
				frontLayerScreenSize = new Vector (value[2], value[3]);
				_layout (new rectangle (value[0], value[1], value[2], value[3]));
			}
		}
		public void setWidth(double width) => bounds = new[] { bounds[0], bounds[1], width, bounds[3] };
		public void setHeight(double height) => bounds = new[] { bounds[0], bounds[1], bounds[2], height };
		public LabelVisibility labelVisibility = LabelVisibility.Visible;
		public void setLabelVisibility(LabelVisibility visibility) => labelVisibility = visibility;
		public void setDesignModel(BeamAnalysisModel model) {
			appMode = AppMode.READ_ONLY;
			constructViewFromModel ((IBeamSetupModel)model);
		}
	}

	// How the beam view is used: editing, read-only (the home cards), or the sketch intro.
	internal enum AppMode {
		READ_ONLY,
		EDITOR,
		INTRO
	}

	internal enum LabelVisibility {
		Visible,
		Invisible
	}

	// The scales of the beam's loads and labels.
	internal class beam_render_settings {
		// Screen units per unit of beam-relative lengths (a beam's height).
		public double SpacePerBeamLengthUnit = BeamView.BeamHeight;
		// Screen units of a moment arc's radius.
		public double SpacePerMomentUnit = 12;
		public double pixelToScreenScale = 1;
	}

	// What the beam's buttons and glyphs share.
	internal class beam_view_shared_data {
		public bool mirrorHorizontalCoordinates;
	}
}

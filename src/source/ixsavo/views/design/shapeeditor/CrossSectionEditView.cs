/*
 * Edits a cross-section shape. It draws the outline, one label for each of the shape's dimension
 * bindings, and a rotate button it paints and feeds touches to itself. setModel binds a new shape,
 * building its labels, and takes the rotation from the design. paint lays things out again when
 * the size changes, then draws. Label edits write the dimension into the shape and commit it to
 * the design. The rotate button toggles between 0 and 90 degrees and either rotates a library
 * section or commits a custom one. The design view controller must be set before setModel or any
 * label is made.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using beamer.charts;
using beamer.crosssection.controller;
using beamer.crosssection.model;
using beamer.crosssection.units;
using beamer.model.crosssection;
using beamer.views.crosssection;
using jalrofen.core.config;
using jalrofen.diagram;
using jalrofen.drawing;
using jalrofen.macos;
using jalrofen.numerics;
using jalrofen.utils;
using jalrofen.view;
using KGySoft.CoreLibraries;
using ixsavo.view.beam;
using ixsavo.view.design.controller;
using ixsavo.view.design.diagrams;
using ixsavo.view.design.editor.diagrams.components;
using System.Linq;

namespace ixsavo.view.design.shapeeditor
{
    internal partial class CrossSectionEditView : APortableView, FocusableView
    {
        private Action _hideNumpad;
        private Action<rectangle> _startOrTransferNumpadMode;
        private BindableLabelController _selectedMarker;

        private beamer.model.crosssection.CrossSectionShapeModel highLevelModel;
        private int _rotation = 0;

        BeamDesignViewController _designViewController;

        RoundButtonUIViewEx rotateButton;

        Dictionary<string, CrossSectionLabelController> labels;

        public BeamDesignViewController designViewController { set => _designViewController = value; }
        public Action hideNumpad { set => _hideNumpad = value; }
        public Action<rectangle> startOrTransferNumpadMode { set => _startOrTransferNumpadMode = value; }
        public BindableLabelController selectedMarker { set => _selectedMarker = value; }
        public bool isReadOnly { set => _isReadOnly = value; }

        /// <summary>
        /// (34 + 44) / 2 is integer 39, and dividing by 1.5 gives 26.
        /// </summary>
        static double shapeInset => (34 + 44) / 2 / 1.5;

        jalrofen.core.config.theme theme => ThemeController.instance.currentTheme;

        public override void create()
        {
            rotateButton = new RoundButtonUIViewEx();

            labels = new Dictionary<string, CrossSectionLabelController>();
            rotateButton.nativeInit(() => { }); // its frame and colours; not a subview: the editor draws it and hands it touches
            base.create();
            style();
        }

        public override void style()
        {
            rotateButton.backgroundColor = theme.uiBackgroundColor;
            rotateButton.setting = new RoundButtonUISettings()
            {
                mode = RoundButtonUIMode.secondary,
                text = "⟳"
            };
        }

        public override void wireEvents()
        {
            rotateButton.onTouchesDown = _ =>
            {
                // Any rotation other than 0 goes back to 0, so the button only toggles between 0
                // and 90.
                if (_rotation == 0)
                {
                    _rotation = 90;
                }
                else
                {
                    _rotation = 0;
                }
                if (_designViewController.model.file?.crossSection?.reference?.designationId != null) // a library section is turned as the library has it
                    _designViewController.editController.handleCrossSectionModelRotated(_designViewController.model.crossSectionView, _rotation);
                else
                    commitShape();
            };
        }

        public override void unwireEvents()
        {
            rotateButton.onTouchesDown = null;
        }

        public void handleModelChanged(APortableView sender)
        {
            // Changes this view made itself are skipped.
            if (sender == this) return;

            // A model in this view was changed!
            setModel(highLevelModel);
        }

        void updateRotateButton()
        {
            var insets = shapeInset;
            // A 16×16 button at the top right, inset like the shape.
            rotateButton.frame = new rectangle(bounds.maxx - insets - 16, bounds.y + insets, 16, 16);
        }

        void updateViewRasterizedPath()
        {
            path toDraw = highLevelModel.profile.rasterized_path.value;

            // The outline is turned about the hull's start vertex.
            if (_rotation != 0)
                toDraw = toDraw.rotate(hull.from_vertex, _rotation);

            this.crossSectionPath = toDraw;
            this.rasterizer_resolution = highLevelModel.profile.rasterized_path.rasterizer_resolution;
        }

        public override void LayoutSubviews()
        {
            if (highLevelModel == null) return; // no shape yet: no labels to lay out
            var horizontalInset = 44d;
            var insets = shapeInset;

            // The same 102×74 frame PaintBackground fits the shape into.
            rectangle frame = new rectangle(bounds.x + horizontalInset, bounds.y + insets, 102, 74);

            // Labels below and beside are stacked 20 px apart, each side counting on its own.
            // Bindings bottom, side and top give offsets 0 below, 0 beside and 20 below.
            int below = 0, beside = 0;
            for (var i = 0; i < labels.Count; i++)
            {
                // Labels are keyed by the index of their binding as a string.
                if (modelBindings[i].labelSide is LabelSide.Bottom or LabelSide.Top or LabelSide.SIDE2)
                    labels[i.ToString()].invertVerticalFrame(new rectangle(frame.x, frame.y + 20 * below++, frame.w, frame.h));
                else
                    labels[i.ToString()].invertHorizontalFrame(new rectangle(frame.x, frame.y + 20 * beside++, frame.w, frame.h));
                labels[i.ToString()].layout(bounds);
            }

            _selectedMarker?.layout(new rectangle(0, 0, bounds.w, bounds.h));
            updateRotateButton();
        }

        public override void paint(IGraphics g)
        {
            PaintBackground(g);

            // Lays things out on the first paint and after any size change, before the labels are
            // drawn.
            boundsChanged();

            foreach (var label in labels.Values)
                label.paint(g);
            // The button is drawn at its frame's origin, and only when the view is editable.
            if (_isReadOnly == false)
                g.save(() => { g.translate(rotateButton.frame.origin.ToPoint()); rotateButton.paint(g); });

            _selectedMarker?.paint(g);
        }

        protected override void touchesEnded(touch_args args)
        {
            _selectedMarker?.touchesEnded(args);
            rotateButton.touchesEnded(args);
            // The marker and the button see the touch before the labels do.
            touchLabel(args);
        }

        public void triggerClearInteractionConditionally(FocusableView excludedView)
        {
            foreach (var label in labels.Values)
            {
                if (excludedView != label && label.isUIActive)
                {
                    label.resetInteraction();
                }
            }
        }

        void triggerTransition()
        {
            var transitionController = _designViewController.PlotsRibbonListAnalysisRibbonTransitionController;

            triggerClearInteractionConditionally(null);
            // This goes through the setter, which clears the selected marker.
            selectedMarker = null;
            transitionController.transitionValue = 0;
            transitionController.beginTransitionInterpolation = default;
            transitionController.endTransitionInterpolation = default;
        }

        void handleCrossSectionModelUpdated()
        {
            setModel(highLevelModel);
        }

        CrossSectionModelBinding[] modelBindings;

        jalrofen.vectors.Vector centroid;
        bool _isReadOnly;

        /// <summary>
        /// The angle shown while an animation runs; null when none is running.
        /// </summary>
        Nullable<int> animatedRotation = null;

        void beamSpriteRotationAnimation(double rotationStart, double rotationTarget)
        {
            var transitionController = _designViewController.PlotsRibbonListAnalysisRibbonTransitionController;
            var transitionValueInterpolatorAccess = _designViewController.PlotsRibbonListAnalysisRibbonTransitionValueInterpolatorAccess;

            triggerClearInteractionConditionally(null);

            transitionController.transitionValue = rotationStart;
            transitionController.beginTransitionInterpolation = am =>
            {
            };
            // At the end the value snaps to the target, and the animated angle is cleared after
            // the transition's post-fire end.
            transitionController.endTransitionInterpolation = am =>
            {
                // NOTE: allow snap to target rotation
                transitionController.transitionValue = rotationTarget;

                am.runInParallel(async am =>
                {
                    await am.waitFor(transitionController.postfireEnd);
                    animatedRotation = null;
                });
            };

            // Keeps the view redrawing while the animation runs.
            graphicsInvalidationController.keepInvalidated = true;
            graphicsInvalidationController.invalidate(this);

            transitionValueInterpolatorAccess.interpolateTransition(transitionController, d2 =>
            {
                // The animated value is truncated to whole degrees.
                animatedRotation = (int)d2;
                setNeedsNormalDisplay();
            });
        }

        void rotateShape()
        {
            // Starts from the running animation's angle, if there is one.
            var rotationStart = animatedRotation ?? _rotation;
            var rotationTarget = _rotation + 90;

            // Only the stored angle wraps. From 270, the target is 360 and _rotation becomes 0, so
            // the animation runs from 270 to 360.
            _rotation = (int)rotationTarget % 360;
            highLevelModel.preferences.rotationOffset = new value_with_units(_rotation, value_with_units.DEGREE);

            beamSpriteRotationAnimation(rotationStart, rotationTarget);
        }

		/// <summary>Redraws the view.</summary>
		void setNeedsNormalDisplay() => invalidate();

		/// <summary>The view's own area, from its origin.</summary>
		new rectangle bounds => new rectangle(0, 0, frame.width, frame.height);

		/// <summary>The section's outline as drawn (turned by the rotation), and the size it is fitted by.</summary>
		path crossSectionPath;
		double rasterizer_resolution;

		readonly graphics_invalidation_controller graphicsInvalidationController = new graphics_invalidation_controller();

		rectangle? laidOutBounds;

		/// <summary>Lays the labels and the rotate button out again when the view's size changed.</summary>
		void boundsChanged()
		{
			// A null laidOutBounds never matches, so the first paint always lays out.
			if (bounds.width == laidOutBounds?.width && bounds.height == laidOutBounds?.height) return;
			laidOutBounds = bounds;
			LayoutSubviews();
		}

		/// <summary>The background, and the section's outline fitted inside the frame its dimensions' labels stand around (LayoutSubviews), y up.</summary>
		void PaintBackground(IGraphics g)
		{
			g.fillRect(bounds, backgroundColor);
			// Nothing is drawn until the shape has an outline and a positive resolution.
			if (crossSectionPath == null || rasterizer_resolution <= 0) return;
			var frame = new rectangle(bounds.x + 44, bounds.y + shapeInset, 102, 74);
			// Scales a shape spanning rasterizer_resolution to the frame's smaller side. A
			// resolution of 100 in a 102×74 frame gives k = 0.74.
			var k = Math.Min(frame.width, frame.height) / rasterizer_resolution;
			var box = crossSectionPath.bounding_box;
			// Centres the outline on zero, flips y upward, then moves it to the frame's centre.
			var fitted = crossSectionPath.translate(new jalrofen.vectors.Vector(-(box.x + box.width / 2), -(box.y + box.height / 2)))
				.scale(k, -k, vertex.zero).translate(new jalrofen.vectors.Vector(frame.x + frame.width / 2, frame.y + frame.height / 2));
			g.FillDrawPath(new SolidBrush(theme.plotViewShapeColor), new Pen(theme.inputTextColor, 1), fitted.Render());
		}

		/// <summary>Shows the shape, turned as the design has it; a new shape gets a label for each of its dimensions, bound to it.</summary>
		public void setModel(CrossSectionShapeModel model)
		{
			// The same model keeps its bindings and labels; only a different one rebuilds them.
			if (model != highLevelModel)
			{
				highLevelModel = model;
				modelBindings = CrossSectionViewControllerFactory.Instance.controllerFor(model).getBindings();
				labels = Enumerable.Range(0, modelBindings.Length).ToDictionary(i => i.ToString(), i => labelFor(modelBindings[i]));
				// Forces a fresh layout on the next paint.
				laidOutBounds = null;
			}
			// The rotation is taken from the design on every call, which replaces any local
			// toggle.
			_rotation = _designViewController.model.getRotationDegreesClockwiseIntValue();
			updateViewRasterizedPath();
			invalidate();
		}

		/// <summary>A dimension's label: the numpad writes the dimension into the shape, and the design takes the shape.</summary>
		CrossSectionLabelController labelFor(CrossSectionModelBinding binding) => new CrossSectionLabelController {
			modelBinding = binding, designViewController = _designViewController, onInvalidate = invalidate,
			updateModel = value => { binding.write(highLevelModel, value); commitShape(); },
		};

		/// <summary>The design takes the shape as edited (its dimensions, its rotation).</summary>
		void commitShape() => _designViewController.editController.handleCustomCrossSectionDimensions(this, highLevelModel, _rotation, true);

		/// <summary>A touch on a dimension's label starts (or moves) the numpad session on it; a touch off the labels ends the session on one of them.</summary>
		void touchLabel(touch_args args)
		{
			// The hit test uses a zero-size rectangle at the touch point.
			var hit = labels.Values.FirstOrDefault(l => l.Label.maybeHitRegion?.IntersectsWith(new rectangle(args.location.x, args.location.y, 0, 0)) == true);
			// Runs on a hit, or when the numpad is on one of these labels. With no hit, a null
			// sender and region are passed.
			if (hit != null || labels.ContainsValue(_designViewController.numpadController as CrossSectionLabelController))
				_designViewController.triggerStartOrTransferNumpadMode(hit == null ? null : this, hit?.Label.maybeHitRegion, hit, this);
		}
    }
}

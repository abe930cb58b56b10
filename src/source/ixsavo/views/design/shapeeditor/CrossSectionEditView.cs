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

        static double shapeInset => (34 + 44) / 2 / 1.5;

        jalrofen.core.config.theme theme => ThemeController.instance.currentTheme;

        public override void create()
        {
            rotateButton = new RoundButtonUIViewEx();

            labels = new Dictionary<string, CrossSectionLabelController>();
            addSubviews(rotateButton);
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
            rotateButton.onClick = _ =>
            {
                if (_rotation == 0)
                {
                    _rotation = 90;
                }
                else
                {
                    _rotation = 0;
                }
                commitShape();
            };
        }

        public override void unwireEvents()
        {
            rotateButton.onClick = null;
        }

        public void handleModelChanged(APortableView sender)
        {
            if (sender == this) return;

            // A model in this view was changed!
            setModel(highLevelModel);
        }

        void updateRotateButton()
        {
            var insets = shapeInset;
            rotateButton.frame = new rectangle(bounds.maxx - insets - 16, bounds.y + insets, 16, 16);
        }

        void updateViewRasterizedPath()
        {
            path toDraw = highLevelModel.profile.rasterized_path.value;

            if (_rotation != 0)
                toDraw = toDraw.rotate(hull.from_vertex, _rotation);

            this.crossSectionPath = toDraw;
            this.rasterizer_resolution = highLevelModel.profile.rasterized_path.rasterizer_resolution;
        }

        public override void LayoutSubviews()
        {
            if (labels.Count == 0)
                return; // no shape yet (setModel gives the labels)
            var horizontalInset = 44d;
            var insets = shapeInset;

            rectangle frame = new rectangle(bounds.x + horizontalInset, bounds.y + insets, 102, 74);

            labels["b"].invertVerticalFrame(frame);
            labels["h"].invertHorizontalFrame(frame);
            labels["b"].layout(bounds);
            labels["h"].layout(bounds);

            _selectedMarker?.layout(new rectangle(0, 0, bounds.w, bounds.h));
            updateRotateButton();
        }

        public override void paint(IGraphics g)
        {
            PaintBackground(g);

            boundsChanged();

            labels["b"].paint(g);
            labels["h"].paint(g);
            if (_isReadOnly == false)
                rotateButton.paint(g);

            _selectedMarker?.paint(g);
        }

        protected override void touchesEnded(touch_args args)
        {
            _selectedMarker?.touchesEnded(args);
            rotateButton.TouchesEnded(args);
            touchLabel(args);
        }

        public void triggerClearInteractionConditionally(FocusableView excludedView)
        {
            if (excludedView != labels["b"] && labels["b"].isUIActive)
            {
                labels["b"].resetInteraction();
            }

            if (excludedView != labels["h"] && labels["h"].isUIActive)
            {
                labels["h"].resetInteraction();
            }
        }

        void triggerTransition()
        {
            var transitionController = _designViewController.PlotsRibbonListAnalysisRibbonTransitionController;

            triggerClearInteractionConditionally(null);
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

            graphicsInvalidationController.keepInvalidated = true;
            graphicsInvalidationController.invalidate(this);

            transitionValueInterpolatorAccess.interpolateTransition(transitionController, d2 =>
            {
                animatedRotation = (int)d2;
                invalidate();
            });
        }

        void rotateShape()
        {
            var rotationStart = animatedRotation ?? _rotation;
            var rotationTarget = _rotation + 90;

            _rotation = (int)rotationTarget % 360;
            highLevelModel.preferences.rotationOffset = new value_with_units(_rotation, MeasurementType.Dimensionless);

            beamSpriteRotationAnimation(rotationStart, rotationTarget);
        }
    }
}

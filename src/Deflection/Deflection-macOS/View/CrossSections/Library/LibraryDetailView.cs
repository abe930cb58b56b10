using System;
using System.Collections.Immutable;
using beamer.crosssection;
using beamer.crosssection.controller;
using beamer.crosssection.info;
using beamer.db;
using beamer.model.crosssection;
using beamer.model.db;
using jalrofen.app;
using jalrofen.config;
using jalrofen.core;
using jalrofen.core.config;
using jalrofen.core.extensions;
using jalrofen.drawing;
using jalrofen.drawing.attrib;
using jalrofen.glue;
using jalrofen.utils;
using jalrofen.view;
using jalrofen.view.animation;
using jalrofen.view.structuredtext;
using jalrofen.view.table;
using ixsavo.view.components;
using ixsavo.view.crosssections.fullview;
using static beamer.crosssection.info.ShapeInfo;

namespace ixsavo.view.crosssections.library
{
    partial class PropertyView : PortableButton
    {
        private StructuredText key;
        private string caption;
        private string subCaption;
        private double heightConstraint;

        public StructuredText Key
        {
            set
            {
                key = value;
            }
        }

        public string Caption
        {
            set
            {
                caption = value;
            }
        }


        public string SubCaption
        {
            set
            {
                subCaption = value;
            }
        }

        public double HeightConstraint
        {
            set
            {
                heightConstraint = value;
            }
        }

        protected virtual Font TitleFont
        {
            get { return Deflection.Scheme.SmallLabelFont; }
        }

        private Font SubtitleFont
        {
            get
            {
                return Deflection.Scheme.SmallLabelFont;
            }
        }

        public PropertyView() {
            paddingLeft = Deflection.Scheme.cellPadding + 2;
            paddingRight = Deflection.Scheme.cellPadding;
            drawAlpha = 0;
        }

        public override void LayoutSubviews()
        {
            
        }

        protected override void drawBackgroundHandler(jalrofen.drawing.IGraphics g)
        {
        }

        protected override void drawForegroundHandler(jalrofen.drawing.IGraphics g)
        {
        }
    }

    // Displays Shape Summary View
    partial class ShapeSummaryDiagramView : PortableGroupView
    {
        public ReadOnlyCrossSectionView crossSectionView;

        private int rotationDegrees;

        int rotation
        {
            set
            {
                rotationDegrees = value;
            }
        }

        private CrossSectionShapeModel model;
        private CrossSectionController boundView;

        readonly jalrofen.core.config.theme themeOverride = jalrofen.core.config.theme.None;
        private theme theme {
            get {
                return themeOverride.isDefault ? LensThemeManager.currentTheme : themeOverride;
            }
        }

        jalrofen.drawing.color? materialColor;
        jalrofen.drawing.color? labelBackgroundColor = null;
        public jalrofen.drawing.color? labelBackground
        {
            set
            {
                labelBackgroundColor = value;
            }
        }

        public readonly jalrofen.view.ShrinkableViewController shrinkableViewController;

        public Func<bool> viewTappedAction;

        public override void create()
        {
            crossSectionView = new ReadOnlyCrossSectionView(true);

            addSubviews(crossSectionView);

            shrinkableViewController?.updateForNoScrolling(crossSectionView.frame);

            wireEvents();
        }

        public override void wireEvents()
        {
            dblClick.command = gesture => crossSectionView.startRotationAnimation();
            dblClick.head = true;
            subscriptions.Add(Web_app.context.state.react.nested(i => i.Inputs.CrossSectionsLibraryViewContext.CrossSectionBinding, (crossSectionBinding, unsubscribe) =>
            {
                crossSectionView.model = crossSectionBinding;
            }));
        }

        public override void unwireEvents()
        {
            subscriptions.forEach(o =>
            {
                _ = o.unsubscribe();
            });
        }

        public void updateViewWithModel(
            CrossSectionShapeModel model, int degreesClockwise, string materialHint, number_display_formatting notation, LightweightUserUnitsFacade units)
        {
            this.model = model;
            rotation = degreesClockwise;
            materialColor = MaterialColors.ColorForMaterial(materialHint);

            rasterizeModel();
        }

        private void rasterizeModel()
        {
            if (boundView != null)
            {
                boundView.bind(model);
            }
        }

        public void rotateShape()
        {
            var rotationTarget = 90;

            beamSpriteRotationAnimation(rotationTarget);
        }

        public override void LayoutSubviews()
        {
            crossSectionView.frame = this.frame;
        }
    }
}

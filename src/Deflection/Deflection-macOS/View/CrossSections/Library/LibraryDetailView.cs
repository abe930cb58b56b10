/*
 * Defines two pieces of the library detail view. PropertyView is a button that paints a caption
 * and a sub-caption around its vertical middle, with asymmetric padding and a chosen horizontal
 * alignment. ShapeSummaryDiagramView hosts a ReadOnlyCrossSectionView that fills it. The summary
 * view follows the app state's library cross-section binding through a subscription, rotates the
 * shape on a double click, and shows a ShapeInfo's shape model, or none when the helper rejects
 * it. create must run before the members that reach crossSectionView without a null check.
 */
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
using System.Collections.Generic;
using jalrofen.numerics;

namespace ixsavo.view.crosssections.library
{
    class PropertyView : PortableButton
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

        /// <summary>
        /// The left padding is two more than the right one.
        /// </summary>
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
            // the name above the row's middle, the value below it; left, centred or right between the paddings
            var x = left + (frame.Width - left - right) * (int)alignment / 2;
            g.DrawString(caption, TitleFont, new SolidBrush(colors.Black), x, frame.Height / 2, alignment, VerticalAlignment.Below);
            g.DrawString(subCaption, SubtitleFont, new SolidBrush(colors.Black), x, frame.Height / 2, alignment, VerticalAlignment.Above);
        }

        double left, right, drawAlpha;
        /// <summary>
        /// Both padding setters rebuild Padding from the two stored values, so setting them in
        /// either order ends with both sides applied.
        /// </summary>
        double paddingLeft { set { left = value; padding = new Padding(0, right, 0, left); } }
        double paddingRight { set { right = value; padding = new Padding(0, right, 0, left); } }

        public property_description descriptionSummary { get; private set; }
        public IGraphics graphics { get; private set; }
        /// <summary>
        /// Reads the second bounds entry, which is the y in the [x, y, width, height] layout used
        /// by setWidth and setOrigin.
        /// </summary>
        public double y => bounds[1];
        HorizontalAlignment alignment;

        /// <summary>
        /// Stores the description and copies its name and text into the caption and sub-caption,
        /// then invalidates so both lines redraw.
        /// </summary>
        public void receivePropertyInfo(property_description info) { descriptionSummary = info; Caption = info.name; SubCaption = info.text; invalidate(); }
        /// <summary>Lays the row out with the description the summary made for it (its value in the user's units and notation).</summary>
        public void receiveProps(PropertyViewProps props) { descriptionSummary = props.description; alignment = props.alignment; Caption = descriptionSummary.name; SubCaption = descriptionSummary.text; invalidate(); }
        public void setNeedsLayout() => relayout();
        /// <summary>
        /// Changes only the width entry and keeps the origin and height.
        /// </summary>
        public void setWidth(double width) { var b = bounds; bounds = new[] { b[0], b[1], width, b[3] }; }
        public void setOrigin(point origin) { var b = bounds; bounds = new[] { origin.x, origin.y, b[2], b[3] }; }
        public void offsetPortableOrigin(point origin) => setOrigin(origin);
        /// <summary>
        /// Remembers the graphics of the latest paint before drawing, so graphics holds the last
        /// context used.
        /// </summary>
        public override void paint(IGraphics g) { graphics = g; base.paint(g); }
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
        /// <summary>
        /// Uses LensThemeManager's current theme whenever the override reports isDefault, and
        /// otherwise the override.
        /// </summary>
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
            // The summary view is created first, because wireEvents and LayoutSubviews both
            // dereference it.
            crossSectionView = new ReadOnlyCrossSectionView(true);

            addSubview(crossSectionView);

            // Passes the new view's frame to the shrinkable controller when one is present, and
            // skips the call when it is null.
            shrinkableViewController?.updateForNoScrolling(crossSectionView.frame);

            wireEvents();
        }

        public override void wireEvents()
        {
            // A double click starts the rotation animation. The constructor routes the view's
            // Action to this command, so it only fires after wireEvents has set it.
            dblClick.command = gesture => crossSectionView.startRotationAnimation();
            dblClick.head = true;
            // Every change of the state's CrossSectionBinding replaces the displayed model. The
            // subscription is kept in the list so unwireEvents can end it.
            subscriptions.Add(Web_app.context.state.react.nested(i => i.Inputs.CrossSectionsLibraryViewContext.CrossSectionBinding, (crossSectionBinding, unsubscribe) =>
            {
                crossSectionView.model = crossSectionBinding;
            }));
        }

        public override void unwireEvents()
        {
            // Unsubscribes every subscription made in wireEvents and discards each result.
            subscriptions.forEach(o =>
            {
                _ = o.unsubscribe();
            });
        }

        public void updateViewWithModel(
            CrossSectionShapeModel model, int degreesClockwise, string materialHint, number_display_formatting notation, LightweightUserUnitsFacade units)
        {
            // Stores the model, rotation and material colour before rebinding, so rasterizeModel
            // sees the new model.
            this.model = model;
            rotation = degreesClockwise;
            materialColor = MaterialColors.ColorForMaterial(materialHint);

            rasterizeModel();
        }

        private void rasterizeModel()
        {
            // Without a bound controller, the model is only stored.
            if (boundView != null)
            {
                boundView.bind(model);
            }
        }

        public void rotateShape()
        {
            // Sets the rotation to 90 and starts the animation through
            // beamSpriteRotationAnimation.
            var rotationTarget = 90;

            beamSpriteRotationAnimation(rotationTarget);
        }

        public override void LayoutSubviews()
        {
            // The cross-section view always fills the whole summary view.
            crossSectionView.frame = new rectangle(0, 0, frame.Width, frame.Height);
        }

        class double_click { public Action<IPortableView> command; public bool head; }
        readonly double_click dblClick = new double_click();
        readonly subscription_list subscriptions = new subscription_list();
        /// <summary>
        /// Forwards a tap to whatever double-click command is set, doing nothing while none is.
        /// </summary>
        public ShapeSummaryDiagramView() { Action = v => dblClick.command?.Invoke(v); }
        void addSubview(IPortableView view) => addSubviews(view);
        void beamSpriteRotationAnimation(int degrees) { rotation = degrees; crossSectionView.startRotationAnimation(); }

        theme scheme;
        ShapeInfo shapeInfo;
        public bool isLarge { get; set; }
        public event Action onDown;
        public bool draggable { set => ReceivesDraggableTouch = value; }
        /// <summary>
        /// Before create, the scheme is only stored. After create, its text colour also becomes the
        /// outline colour.
        /// </summary>
        public theme colorScheme { get => scheme; set { scheme = value; if (crossSectionView != null) crossSectionView.outlineColor = value.textColor; } }
        /// <summary>
        /// Updates the stored rotation and, once the view exists, its degrees, then redraws it.
        /// </summary>
        public int degreesClockwise { get => rotationDegrees; set { rotation = value; if (crossSectionView != null) { crossSectionView.degrees = value; crossSectionView.invalidate(); } } }
        public void autoAdjustShapeToFit() => crossSectionView?.invalidate();
        /// <summary>Shows the section: its shape model drawn when its type has one.</summary>
        public void receiveShapeOptions(ShapeInfo shape)
        {
            shapeInfo = shape;
            // The helper runs only inside the null check, so an ArgumentException from it always
            // finds a view whose model it clears.
            try { if (crossSectionView != null) crossSectionView.model = beamer.util.CrossSectionHelper.shapeModelFor(shape); } catch (ArgumentException) { crossSectionView.model = null; }
            invalidate();
        }
        /// <summary>
        /// Lets the base handle the touch first, then raises onDown.
        /// </summary>
        protected override void touchesBegan(touch_args args) { base.touchesBegan(args); onDown?.Invoke(); }
    }
}

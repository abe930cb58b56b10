/*
 * Hosts a shape summary made of a diagram, a property list and a close button. `receiveProps`
 * passes the shape and rotation to both child views and then re-marks the selected inertia row.
 * `style` pushes units and notation to the list alone. `LayoutSubviews` places the children side
 * by side in horizontal mode. Otherwise it uses one of three width bands, with the list at the
 * bottom and the diagram above it. `wireEvents` connects the diagram's touch to releasing focus.
 * It also connects the list's row taps to the design model's preferred inertia axis. A flag keeps
 * these handlers from being attached twice.
 */
using jalrofen.app;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using beamer.crosssection.controller;
using beamer.crosssection.info;
using beamer.model.db;
using jalrofen.view;
using System;

namespace ixsavo.view.crosssections.library {
    partial class ShapeSummaryView : PortableGroupView {
        /// <summary>Takes the user's units and number notation and shows the properties in them.</summary>
        public void style(LightweightUserUnitsFacade units, number_display_formatting notation) => receivePropsAndRefreshView(notation, units);

        /// <summary>
        /// Source of the design model read when a property row is tapped.
        /// </summary>
        user_context? currentUserContext;
        ShapeInfo? currentShape;
        
        /// <summary>
        /// Rotation last sent to the diagram, and the one read back from it when the theme changes.
        /// </summary>
        public int latestDegreesClockwise;
        
        public PortableButton? closeButton;
        public ShapeSummaryPropertiesView? propertiesView;
        public ShapeSummaryDiagramView? shapeSummaryDiagramView;

        theme colorScheme = Themes.ColorSchemeDefault;
        bool eventsWired;

        public user_context? userContext {
            set {
                currentUserContext = value;
            }
        }

        public ShapeInfo? latestModel {
            get;
            private set;
        }

        public theme theme { 
            set {
                colorScheme = value;
            }
        }

        /// <summary>
        /// Determines whether left/right positioning or up/down positioning is primary based on device dimensions
        /// </summary>
        bool renderHorizontalLayout { get; }

        /// <summary>
        /// Tracking if we are using two buttons vs one to control both inertia buttons.
        /// </summary>
        bool singleInertiaButton { get; }

        public bool enableSafeArea {
            set {
                if (closeButton is PortableSafeAreaView v) {
                    v.enableSafeArea = value;
                }
            }
        }

        public override void create() {
            // `AddPortableView` returns a slot whose implicit conversion builds a view of the
            // assigned field's type, tags it and adds it as a subview.
            propertiesView = AddPortableView(tag: "propertiesView");
            
            shapeSummaryDiagramView = AddPortableView(tag: "shapeSummaryDiagramView");
            
            // The factory makes the close button a safe-area view, so `enableSafeArea` can reach
            // it.
            closeButton = AddPortableView(tag: "closeButton", factory: safeAreaFactory);
            
            base.create();
        }

        public override void style() {
            // Both backgrounds are set only when both child views exist.
            if (shapeSummaryDiagramView != null && propertiesView != null) {
                shapeSummaryDiagramView.backgroundColor = colorScheme.workingBackground;
                propertiesView.backgroundColor = colorScheme.workingBackground;
            }
        }

        public override void LayoutSubviews() {
            var w = bounds.width;
            var h = bounds.height;

            // The close button is a square in the top-right corner: 50 across in horizontal
            // layout, 40 otherwise.
            float closeButtonDimensions = renderHorizontalLayout ? 50 : 40;

            softKeyboarding.position(closeButton, w - closeButtonDimensions, 0, closeButtonDimensions, closeButtonDimensions);
            
            if (shapeSummaryDiagramView != null) {
                shapeSummaryDiagramView.autoAdjustShapeToFit();
                shapeSummaryDiagramView.draggable = renderHorizontalLayout;
            }
            
            if (propertiesView != null) {
                // Before a new colour scheme is given to the diagram, its current rotation is
                // saved here.
                if (shapeSummaryDiagramView != null && shapeSummaryDiagramView.colorScheme != colorScheme) {
                    this.latestDegreesClockwise = shapeSummaryDiagramView.degreesClockwise;
                    shapeSummaryDiagramView.colorScheme = colorScheme;
                }
                
                if (renderHorizontalLayout) {
                    // Horizontal: the diagram takes the left 45% from x = 5%, and the list takes
                    // 45% from the middle.
                    propertiesView.set_bounds(new Rect(x: (float)(w * 0.5), y: 16, width: (float)(w * 0.45), height: (float)(h * 0.86)));
                    if (shapeSummaryDiagramView != null) {
                        shapeSummaryDiagramView.set_bounds(new Rect(x: (float)(w * 0.05), y: 10, width: (float)(w * 0.45), height: (float)(h * 0.88)));
                        shapeSummaryDiagramView.isLarge = true;
                    }
                } else {
                    // At 131 the breakpoint of partial column shown to full column shown
                    if (w > 60 && w < 131) {
                        propertiesView.set_bounds(new Rect(width: (float)(w * 0.925), height: (float)(h * 0.925)));
                        propertiesView.position(softKeyboarding, (float)(w * 0.5), (float)(h * 0.525));
                        if (shapeSummaryDiagramView != null) {
                            shapeSummaryDiagramView.set_bounds(softKeyboarding.relative_bounds(0, 0, (float)(w * 0.925), (float)(h * 0.44)));
                            shapeSummaryDiagramView.isLarge = w > 240;
                        }
                    // Full column shown all width
                    } else if (130 < w) {
                        // The list is 92.5% wide and 46.5% high, centred at h − 0.2325h, so it
                        // fills the lower part of the view. For w = 400 and h = 800 it is 370 ×
                        // 372, spanning y 428 to 800.
                        propertiesView.set_bounds(new Rect(width: (float)(w * 0.925), height: (float)(h * 0.465)));
                        propertiesView.position(softKeyboarding, (float)(w * 0.5), (float)(h - (h * 0.2325)));
                        

                        if (shapeSummaryDiagramView != null) {
                            // The diagram is placed relative to the list: 0.46h above it, with the
                            // list's width and 0.44 of this view's height. For h = 800 it moves
                            // 368 up and is 352 high.
                            shapeSummaryDiagramView.set_bounds(propertiesView.relative_bounds(0, (float)(h * -0.46), propertiesView.width, (float)height * 0.44));
                            shapeSummaryDiagramView.isLarge = w > 330;
                        }
                    // Partial column shown, partial col missing
                    } else {
                        propertiesView.set_bounds(new Rect(width: (float)(w * 0.8), height: (float)(h * 0.856)));
                        propertiesView.position(softKeyboarding, (float)(w * 0.5), (float)(h - (h * 0.428)));
                        if (shapeSummaryDiagramView != null) {
                            shapeSummaryDiagramView.set_bounds(softKeyboarding.relative_bounds(0, 0, (float)(w * 0.8), (float)(h * 0.414)));
                            shapeSummaryDiagramView.isLarge = false;
                        }
                    }
                }
            }

            // Children are positioned before the base layout runs.
            base.LayoutSubviews();
        }

        /// <summary>
        /// The theme is reapplied on every call. A null shape is replaced by `NoShapeInfo`.
        /// </summary>
        public virtual void receiveProps(ShapeInfo? maybeShape, int? degreesClockwise) {
            applyTheme(currentUserContext);
            var shape = maybeShape ?? new NoShapeInfo();
            // The diagram is given new shape options only when the shape differs from the last
            // one.
            if (latestModel != shape) {
                currentShape = shape;
                latestModel = shape;
                if (shapeSummaryDiagramView != null) {
                    shapeSummaryDiagramView.receiveShapeOptions(shape);
                }
            }

            // A rotation is pushed to the diagram only when one is given and it differs from the
            // stored one.
            if (degreesClockwise.HasValue && degreesClockwise != this.latestDegreesClockwise) {
                this.latestDegreesClockwise = degreesClockwise ?? 0;

                if (shapeSummaryDiagramView != null) {
                    shapeSummaryDiagramView.degreesClockwise = this.latestDegreesClockwise;
                } 
            }

            if (propertiesView != null) {
                // Passing null units and notation makes the list keep the units and notation it
                // already has.
                propertiesView.receiveProps(currentShape, degreesClockwise, null!, null!);
                propertiesView.checkSelectedInertiaButton();
            }
        }
        
        public virtual void receivePropsAndRefreshView(number_display_formatting notation, LightweightUserUnitsFacade units) {
            // Re-sends the latest shape with no rotation, so the list keeps its rotation and takes
            // the new units and notation.
            propertiesView?.receiveProps(latestModel, null, notation, units);
        }

        public override void wireEvents() {
            base.wireEvents();

            // A second wiring call returns here, so the diagram's touch handler is never added
            // twice.
            if (eventsWired) {
                return;
            }

            if (shapeSummaryDiagramView != null) {
                shapeSummaryDiagramView.onDown += diagramDidTouchDown;
                shapeSummaryDiagramView.wireEvents();
            }
            
            if (propertiesView != null) {
                propertiesView.ButtonSelectionHandler = handlePropertyButtonSelection;
            }
            
            eventsWired = true;
        }

        public override void unwireEvents() {
            base.unwireEvents();
            
            // Nothing is detached unless `wireEvents` attached it.
            if (!eventsWired) {
                return;
            }

            if (shapeSummaryDiagramView != null) {
                shapeSummaryDiagramView.onDown -= diagramDidTouchDown;
                shapeSummaryDiagramView.unwireEvents();
            }
            
            if (propertiesView != null) {
                propertiesView.ButtonSelectionHandler = null;
            }

            eventsWired = false;
        }

        public override void onUpdateViewModel() {
            base.onUpdateViewModel();
            // Re-sends the latest shape with no rotation, so the current rotation stays.
            receiveProps(latestModel, null);
        }

        void handlePropertyButtonSelection(shape_property_key? aiscColumn) {
            var designModel = currentUserContext?.user_design_model; 
            // A tap is ignored without a design model or a key. Otherwise the key becomes the
            // preferred axis, which `checkSelectedInertiaButton` then reads.
            if (designModel == null || aiscColumn == null) {
                return;
            }
            designModel.set_preferred_design_axis_moment_of_inertia(aiscColumn.Value);
        }

        static readonly Func<PortableButton> safeAreaFactory = () => new PortableSafeAreaView();
        readonly soft_keyboard_layout softKeyboarding = new soft_keyboard_layout();

        /// <summary>The frame as a rectangle (its width and height read by the layout).</summary>
        new rectangle bounds { get { var b = base.bounds; return new rectangle(b[0], b[1], b[2], b[3]); } }
        double height => bounds.height;

        /// <summary>A child view to be: made as the type it is assigned to, tagged and added.</summary>
        struct portable_view_slot
        {
            /// <summary>
            /// Holds what the conversion needs: the parent to add to, the tag, and for buttons an
            /// optional factory.
            /// </summary>
            public ShapeSummaryView parent; public string tag; public Func<PortableButton> factory;
            T add<T>(T view) where T : IPortableView { parent.addSubviews(view); return view; }
            public static implicit operator ShapeSummaryPropertiesView(portable_view_slot s) => s.add(new ShapeSummaryPropertiesView { Tag = s.tag });
            public static implicit operator ShapeSummaryDiagramView(portable_view_slot s) => s.add(new ShapeSummaryDiagramView { Tag = s.tag });
            /// <summary>
            /// Without a factory the slot makes a plain `PortableButton`.
            /// </summary>
            public static implicit operator PortableButton(portable_view_slot s) { var b = s.factory?.Invoke() ?? new PortableButton(); b.Tag = s.tag; return s.add(b); }
        }

        portable_view_slot AddPortableView(string tag, Func<PortableButton> factory = null) => new portable_view_slot { parent = this, tag = tag, factory = factory };

        /// <summary>
        /// The context is not read; only the two backgrounds are recoloured.
        /// </summary>
        void applyTheme(user_context? context) => style();

        void diagramDidTouchDown() => releaseFocus();
    }
}

/*
 * Shows a cross-section's summary properties as a scrollable column of rows. `receiveProps` stores
 * the shape, rotation, units and notation, then calls `refreshView`. On the first call with a
 * shape, `refreshView` builds the rows. On every call it feeds each row values from a
 * `SummaryItemsFinder`. `LayoutSubviews` stacks the rows, pairs the y values side by side and
 * paints row backgrounds. Tapping a row reports its key through `ButtonSelectionHandler`.
 * `checkSelectedInertiaButton` then marks whichever row matches the design model's preferred
 * inertia axis. `unwireEvents` removes the rows, so the next refresh builds them again.
 */
using System;
using System.Collections.Generic;
using jalrofen.app;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.numerics;
using beamer.crosssection.controller;
using beamer.crosssection.info;
using jalrofen.view;
using beamer.model.db;
using jalrofen.view.cells;
using jalrofen.view.labels;
using System.Linq;
using Point = jalrofen.drawing.point;


namespace ixsavo.view.crosssections.library {
    partial class ShapeSummaryPropertiesView : PortableVerticalScrollView {
        /// <summary>
        /// The x pair's keys; only the first two entries of each group are read, to pick the paired
        /// rows and their descriptions.
        /// </summary>
        readonly shape_property_key[] xGroup = new shape_property_key[] { shape_property_key.S1, shape_property_key.S2, shape_property_key.Z1, shape_property_key.Z2 };
        readonly shape_property_key[] yGroup = new shape_property_key[] { shape_property_key.S3, shape_property_key.S4, shape_property_key.Z3, shape_property_key.Z4 };
        /// <summary>
        /// Its first two entries (rX, rY) feed the z pair's descriptions in `refreshView`.
        /// </summary>
        readonly shape_property_key[] zGroup = new shape_property_key[] { shape_property_key.rX, shape_property_key.rY, shape_property_key.rZ};

        /// <summary>
        /// `refreshView` does nothing and `LayoutSubviews` lays out nothing while this is null.
        /// </summary>
        ShapeInfo? model;
        int rotation;
        number_display_formatting? displayNotation;
        LightweightUserUnitsFacade? userUnits;

        APortableView? backgroundView;

        /// <summary>
        /// Six slots, filled in creation order by `addRow`; null means the rows are not built yet,
        /// and `refreshView` then builds them.
        /// </summary>
        DetailsViewPropertyView[]? propertyViews;

        /// <summary>
        /// Set during layout to the y the paired rows are placed against; public so other views can
        /// read it.
        /// </summary>
        public double firstRowPosition = 0;
        public DetailsViewPropertyView? radiusOfGyrationXPropertyView;
        public DetailsViewPropertyView? radiusOfGyrationYPropertyView;
        PropertyView? x1pv;
        PropertyView? x2pv;
        PropertyView? y1pv;
        PropertyView? y2pv;
        PropertyView? z1pv;
        PropertyView? z2pv;

        public number_display_formatting notation {
            set {
                displayNotation = value;
            }
        }
        
        public LightweightUserUnitsFacade units {
            set {
                userUnits = value;
            }
        }

        /// <summary>
        /// Called with a row's property key when a row is tapped, before the selection marks are
        /// refreshed.
        /// </summary>
        public Action<shape_property_key?>? ButtonSelectionHandler;

        readonly theme colorScheme = Themes.ColorSchemeDefault;

        theme theme => colorScheme;

        public bool enableSafeArea {
            set {
            }
        }

        public user_context? userContext {
            set {
                currentUserContext = value;
            }
        }
        
        /// <summary>
        /// Tells `unwireEvents` whether there are rows to unwire and remove.
        /// </summary>
        bool propertyViewsCreated;
        user_context? currentUserContext;

        public override void create() {
            // The background view is added before `base.create()`, so it exists when the later
            // layout gives it bounds and a painter.
            backgroundView = AddPortableView();
            
            base.create();
        }

        public override void wireEvents() {
            base.wireEvents();
        }

        public override void unwireEvents() {
            base.unwireEvents();

            // The rows are unwired before they are removed. Clearing `propertyViews` makes the
            // next `refreshView` build a fresh set.
            if (propertyViewsCreated) {
                unwirePropertyViews();
                removeCurrentPropertyViews();
                propertyViews = null;
                propertyViewsCreated = false;
            }

        }

        void unwirePropertyViews() {
            if (propertyViews == null) {
                return;
            }
            
            foreach (DetailsViewPropertyView view in propertyViews) {
                view.button.unwireEvents();
            }

        }

        public void receiveProps(ShapeInfo maybeModel, int? rotation, number_display_formatting? notation, LightweightUserUnitsFacade units) {
            this.model = maybeModel;
            // A null units or notation keeps the earlier value, so callers can pass null to change
            // only the shape or rotation.
            this.userUnits = units ?? this.userUnits;
            this.displayNotation = notation ?? this.displayNotation;

            // A null rotation keeps the last rotation, for example when only units or notation
            // change.
            if (rotation != null) {
                this.rotation = rotation.Value;
            }

            refreshView();
        }

        /// <summary>
        /// A helper function for view controllers to use to check the proper property button
        /// when the model is updated.
        /// </summary>
        public void checkSelectedInertiaButton() {
            // Nothing to mark before the rows exist.
            if (propertyViews == null) {
                return;
            }

            var designModel = currentUserContext?.user_design_model;
            // Without a design model the current marks are left as they are. Otherwise exactly the
            // rows whose key equals the preferred axis are selected, and all others are cleared.
            if (designModel != null) {
                shape_property_key designButtonSelection = designModel.preferred_design_axis_moment_of_inertia;

                foreach (DetailsViewPropertyView propertyView in propertyViews) {
                    if (propertyView.property == designButtonSelection) {
                        propertyView.button.isSelected = true;
                        propertyView.button.unhover();
                        continue;
                    }
                    propertyView.button.isSelected = false;
                }  
            }
        }

        /// <summary>
        /// Runs on each prop change. It builds the rows once, then rebinds every row to the current
        /// shape, rotation, notation and units.
        /// </summary>
        public virtual void refreshView() {
            var bindingModel = model;
            if (bindingModel == null) {
                return;
            }

            if (propertyViews == null) {
                propertyViews = new DetailsViewPropertyView[6];
                // The properties supported in ASD design decide which detail rows look clickable.
                var allProperties = beamer.calc.CalcUtil.get_properties_supported_in_asd_design(bindingModel);

                var interactiveProperties = new HashSet<shape_property_key> { shape_property_key.rX, shape_property_key.rY };
                var SHLproperties = new HashSet<shape_property_key> { shape_property_key.rZ };

                var shapeModelBinding = new CrossSectionModelBinding();

                // Three detail rows take slots 0 to 2. The six paired rows are added after them,
                // and `addRow` fills only free slots, so x1, x2 and y1 take slots 3 to 5. y2, z1
                // and z2 are added as subviews but are not kept in the array.
                var rXView = addDetailsViewPropertyView(propertyViews, shape_property_key.rX, shapeModelBinding, allProperties);
                var rYView = addDetailsViewPropertyView(propertyViews, shape_property_key.rY, shapeModelBinding, allProperties);
                var rZView = addDetailsViewPropertyView(propertyViews, shape_property_key.rZ, shapeModelBinding, allProperties);

                radiusOfGyrationXPropertyView = rXView;
                radiusOfGyrationYPropertyView = rYView;

                x1pv = addPropertyZoneView(propertyViews, allProperties, xGroup[0]);
                x2pv = addPropertyZoneView(propertyViews, allProperties, xGroup[1]);
                y1pv = addPropertyZoneView(propertyViews, allProperties, yGroup[0]);
                y2pv = addPropertyZoneView(propertyViews, allProperties, yGroup[1]);
                z1pv = addPropertyZoneView(propertyViews, allProperties, zGroup[0]);
                z2pv = addPropertyZoneView(propertyViews, allProperties, zGroup[1]);

                
                
                if (propertyViews != null) {
                    foreach (var property in propertyViews) {
                        property.offlineTapHandler = buttonSelected;
                        // Only rX and rY respond to taps at this point; `refreshSrlAvailability`
                        // below can then switch rZ on.
                        property.button.isInteractive = interactiveProperties.Contains(property.property);
                    }
                }
                // Must run after the loop above, because it overrides the rZ row's interactive
                // flag set there.
                refreshSrlAvailability(SHLproperties);
                propertyViewsCreated = true;
            }
            
            // No design is bound; the binding carries the shape, whether it has polar items, and
            // the current rotation.
            var modelBinding = new CrossSectionModelBinding(ShapeInfo: bindingModel, design: null, bindingModel.HasPolarItems, rotation);
            // Defaults used until a caller supplies them: three-digit rounding, and inch, kip,
            // kip-foot and ksi units.
            var units = new number_display_formatting(round_to: 3);
            
            if (displayNotation != null) {
                units = displayNotation.Value;
            }

            LightweightUserUnitsFacade tempUnits = new LightweightUserUnitsFacade(LengthUnits.Inch.key, VolumeUnits.Inch.key, AreaUnits.Inch.key, ForceUnits.Kip.key, MomentUnits.KipFoot.key, PressureUnits.Ksi.key);
            if (userUnits != null) {
                tempUnits = userUnits;
            }
            var controllerModel = CrossSectionModelBinding.FromModelBinding(model: modelBinding, rotationType: RotationType.Manual, cornerType: CornerModelType.Standard, units: units, userUnits: tempUnits, weldSize: 0.0);
            var finder = new SummaryItemsFinder(controllerModel);
            model.AssignSidePropertiesForON(modelBinding.ShapeInfo);
            
            // Only the rows held in the array are fed here. The paired rows receive their
            // descriptions separately below.
            int j = propertyViews.Length;
            for (int i = 0; i < j; i++) {
                propertyViews[i].receiveProps(finder, controllerModel);
                propertyViews[i].setNeedsLayout();
            }
            
            // Each paired row gets the description the finder generates for its key's descriptor.
            // The z pair reads zGroup, whose first two keys are rX and rY.
            x1pv.receivePropertyInfo(finder.generatePropDescription(controllerModel, xGroup[0].getDescriptor().descriptor));
            x2pv.receivePropertyInfo(finder.generatePropDescription(controllerModel, xGroup[1].getDescriptor().descriptor));
            y1pv.receivePropertyInfo(finder.generatePropDescription(controllerModel, yGroup[0].getDescriptor().descriptor));
            y2pv.receivePropertyInfo(finder.generatePropDescription(controllerModel, yGroup[1].getDescriptor().descriptor));
            z1pv.receivePropertyInfo(finder.generatePropDescription(controllerModel, zGroup[0].getDescriptor().descriptor));
            z2pv.receivePropertyInfo(finder.generatePropDescription(controllerModel, zGroup[1].getDescriptor().descriptor));
            setNeedsLayout();
        }

        void removeCurrentPropertyViews() {
            if (propertyViews == null) {
                return;
            }
            foreach (var view in propertyViews) {
                view.removeFromParent();
            }
        }

        /// <summary>
        /// Layout is skipped until both a shape and user units are present. The rows are spaced to
        /// fit the height left below a 30-unit bar.
        /// </summary>
        public override void LayoutSubviews() {
            var designModeNavBarHeight = 30.0;
            var propertyViewHeight = 65.0;
            var propertyRowOffset = 83;
            var groupViewMaxWidth = 120;
            var boxMin = 60.0;
            var boxMax = 85.0;

            var w = bounds.width;
            var h = bounds.height;
            var groupViewPaddingY = -6.0;

            if (model == null || userUnits == null) {
                return;
            }

            if (backgroundView != null) {
                // The background starts 83 × 5.9 ≈ 489.7 units down, is inset 5 on the left, right
                // and bottom, and runs to the foot of the view.
                var propertyHeadersHeight = propertyRowOffset * 5.9;
                var backgroundInset = 5.0;
                backgroundView.set_bounds(new Rect(x: backgroundInset, y: propertyHeadersHeight,
                                                       width: w - backgroundInset * 2.0,
                                                   height: h - propertyHeadersHeight - backgroundInset));
                backgroundView.Paint = paintBackgroundView;
            }

            if (propertyViews == null) {
                return;
            }

            double hr = h - designModeNavBarHeight;
            // When the room is under 60 units, it is set to 120, so the six-row spacing still has
            // some height.
            if (hr < boxMin) {
                hr = 2.0 * boxMin;
            }

            var boxYFractionalOffset = 3.0;
            // beamer requires propertyViews to have a size of 6 elements
            float yOffset = (float)(hr / boxYFractionalOffset);
            // six rows within the room: the six slots' (the y pair on the sixth)
            var rowStep = Math.Min(propertyRowOffset + groupViewPaddingY, hr / 6);
            propertyViewHeight = Math.Min(propertyViewHeight, rowStep + groupViewPaddingY);
            yOffset = (float)Math.Min(yOffset, hr - rowStep * 6);
            var spacing = (float)(hr * 0.125);
            double propertyRowOpacity = 1;
            // Start x of the first two rows. For w = 300 and h = 700 it is 100 + 75 = 175, and
            // those rows are 120 wide.
            float rowX = (float)((w - 100) / 2.0 + (h - 100) / 8.0);
            
            var currentUnits = this.userUnits;
            if (currentUnits == null) {
                return;
            }

            // The paired rows below are formatted with these default units, not with the user
            // units given to the other rows.
            var units = beamer.common.model.unit.UnitsU.defaultUnits();

            var m = model ?? new NoShapeInfo();

            var shapeModelBinding = new CrossSectionModelBinding(m, null, m.HasPolarItems, rotation);

            firstRowPosition = yOffset + propertyRowOffset;
            
            for (int i = 0; i < propertyViews.Length; i++) {
                // Slots 0 and 1 are narrow rows starting at rowX. Each later slot spans the width
                // less 15 on each side.
                if (i < 2) {
                    firstRowPosition = yOffset + propertyRowOffset;
                    propertyViews[i].sendProps(new Rect(x: rowX, y: yOffset + rowStep * i, width: groupViewMaxWidth, height: propertyViewHeight), width: w);
                } else {
                    propertyViews[i].sendProps(new Rect(x: 15, y: yOffset + rowStep * i, width: w - 30, height: propertyViewHeight), width: w);
                }
                propertyViews[i].opacity = propertyRowOpacity;
                propertyViews[i].setNeedsLayout();
            }

            
            var propertyColOffset = w / 2;

            // Group labels and paired-row props are applied only when all six paired rows exist.
            // Each label is drawn onto the graphics of rows 0, 1 and 2.
            if (x1pv != null && x2pv != null && y1pv != null && y2pv != null && z1pv != null && z2pv != null) {
                drawGrouper(g: propertyViews[0].graphics, a: x1pv, b: x2pv, label: x1pv.descriptionSummary.name);
                drawGrouper(g: propertyViews[1].graphics, a: y1pv, b: y2pv, label: y1pv.descriptionSummary.name);
                drawGrouper(g: propertyViews[2].graphics, a: z1pv, b: z2pv, label: z1pv.descriptionSummary.name);

                x1pv.receiveProps(new PropertyViewProps(shapeModelBinding, x1pv.descriptionSummary, width: propertyColOffset, units: units, alignment: HAlign.center));
                x2pv.receiveProps(new PropertyViewProps(shapeModelBinding, x2pv.descriptionSummary, width: propertyColOffset, units: units, alignment: HAlign.center));
                y1pv.receiveProps(new PropertyViewProps(shapeModelBinding, y1pv.descriptionSummary, width: propertyColOffset, units: units, alignment: HAlign.center));
                y2pv.receiveProps(new PropertyViewProps(shapeModelBinding, y2pv.descriptionSummary, width: propertyColOffset, units: units, alignment: HAlign.center));
                z1pv.receiveProps(new PropertyViewProps(shapeModelBinding, z1pv.descriptionSummary, width: propertyColOffset, units: units, alignment: HAlign.center));
                z2pv.receiveProps(new PropertyViewProps(shapeModelBinding, z2pv.descriptionSummary, width: propertyColOffset, units: units, alignment: HAlign.center));


                var productOffset = propertyViewHeight + 2.0;
                float propertyColOffsetFloat = (float)propertyColOffset;
                rowX = 15;
                // firstRowPosition plus productOffset equals y1pv.y, so the y pair keeps its
                // height. It moves to x = 15 and x = 15 + w/2, each w/2 − 30 wide. For w = 300
                // that is 120 wide, at x = 15 and x = 165.
                firstRowPosition = y1pv.y - productOffset; // the y pair on the row of y1pv's slot
                double propertyWidth = propertyColOffset - rowX * 2;

                y1pv.offsetPortableOrigin(new Point(rowX, (float)(firstRowPosition + productOffset)));
                y1pv.setWidth(propertyWidth);
                y1pv.setOrigin(new Point(rowX, (float)(firstRowPosition + productOffset)));

                y2pv.offsetPortableOrigin(new Point(rowX + propertyColOffsetFloat, (float)(firstRowPosition + productOffset)));
                y2pv.setWidth(propertyWidth);
                y2pv.setOrigin(new Point(rowX + propertyColOffsetFloat, (float)(firstRowPosition + productOffset)));
                y2pv.set_bounds(new Rect(rowX + propertyColOffset, y1pv.y, propertyWidth, propertyViewHeight)); // outside the slots: its height too
            }
            
            x1pv.setNeedsLayout();
            x2pv.setNeedsLayout();
            y1pv.setNeedsLayout();
            y2pv.setNeedsLayout();
            z1pv.setNeedsLayout();
            z2pv.setNeedsLayout();
            
            // Each row is repainted through `applyRowStyling`, which picks its background from the
            // row's own size.
            foreach (DetailsViewPropertyView view in propertyViews) {
                view.Paint = g => applyRowStyling(view);
            }
        }

        void paintBackgroundView(jalrofen.drawing.IGraphics g) {
            g.setFillColor(color.White);
            g.setStrokeWidth(1);
            g.setStrokeColor(colorScheme.list_separator);
            // Draws the white panel with a 1-unit separator-coloured outline, sized to the
            // background view.
            g.fillRoundRect(new Point(0, 0), new Point((float)backgroundView.width, (float)backgroundView.height), 1, true);
        }

        void drawGrouper(IGraphics g, PropertyView a, PropertyView b, string label) {
            if (g == null) return; // laid out before its rows were first drawn: nothing to draw on yet
            g.setFont(Fonts.Layout.design_properties_panel_label);
            g.setFillColor(colorScheme.headings);
            g.setHorizontalTextAlignment(HAlign.left);
            // The label is left-aligned at x = 100, ten units above the first row of the pair.
            g.drawText(label, new Point(100, (float)a.y - 10));
        }

        void applyRowStyling(IPortableView sender) {
            var g = sender.graphics;
            
            // Wide rows get a light tinted fill, and the others get white. For a row 65 high, the
            // threshold is (65 − 10) × 1.2 = 66, so a 120-wide row is tinted. Both kinds are
            // filled from y = 5 to 2.5 above the bottom.
            if (sender.width > (sender.height - 10) * 1.2) {
                g.setFillColor(new color(245, 245, 250));
                g.setStrokeColor(colorScheme.list_separator);
                g.setStrokeWidth(1);
                g.fillRoundRect(new Point(0, 5), new Point((float)sender.width, (float)(sender.height - 2.5)), 1, true);
                
                return;
            }
            
            g.setFillColor(color.White);
            g.setStrokeColor(colorScheme.list_separator);
            g.setStrokeWidth(1);
            g.fillRoundRect(new Point(0, 5), new Point((float)sender.width, (float)(sender.height - 2.5)), 1, true);
        }

        APortableView AddPortableView() { var v = new APortableView(); addSubviews(v); return v; }
        void setNeedsLayout() => relayout();

        /// <summary>
        /// Puts the row in the first null slot. If there is none, the row is still added and
        /// detachable but is not kept in the array.
        /// </summary>
        T addRow<T>(DetailsViewPropertyView[] views, T view) where T : DetailsViewPropertyView
        {
            var free = System.Array.IndexOf(views, null);
            if (free >= 0) views[free] = view;
            addSubviews(view);
            view.detach = () => removeSubview(view);
            return view;
        }
        DetailsViewPropertyView addDetailsViewPropertyView(DetailsViewPropertyView[] views, shape_property_key key, CrossSectionModelBinding binding, HashSet<shape_property_key> supported) =>
            addRow(views, new DetailsViewPropertyView { propertyKey = key, StyleAsClickable = supported.Contains(key), IsBold = true });
        PropertyView addPropertyZoneView(DetailsViewPropertyView[] views, HashSet<shape_property_key> supported, shape_property_key key) =>
            addRow(views, new DetailsViewPropertyView { propertyKey = key, StyleAsClickable = false });

        /// <summary>
        /// The handler runs first, so any preference it stores is already in the design model when
        /// the marks are refreshed.
        /// </summary>
        void buttonSelected(DetailsViewPropertyView view) { ButtonSelectionHandler?.Invoke(view.property); checkSelectedInertiaButton(); }

        /// <summary>The rows of properties only some sections have (rz: single angles) are tappable only when the section has them.</summary>
        void refreshSrlAvailability(HashSet<shape_property_key> keys)
        {
            // Rows whose key is in the set become tappable only if the current shape supports that
            // property.
            var supported = beamer.calc.CalcUtil.get_properties_supported_in_asd_design(model);
            foreach (var view in propertyViews ?? new DetailsViewPropertyView[0])
                if (view != null && keys.Contains(view.property)) view.button.isInteractive = supported.Contains(view.property);
        }

        /// <summary>The frame as a rectangle (its width and height read by the layout).</summary>
        new rectangle bounds { get { var b = base.bounds; return new rectangle(b[0], b[1], b[2], b[3]); } }
        /// <summary>
        /// Width of this view's bounds, read by the parent summary to size the diagram above it.
        /// </summary>
        public double width => bounds.width;
        /// <summary>
        /// A rectangle offset by this view's own x and y, of the given size.
        /// </summary>
        public Rect relative_bounds(double x, double y, double width, double height) => new Rect(bounds.x + x, bounds.y + y, width, height);
        /// <summary>Centres the view at (centerX, centerY) of the layout.</summary>
        public void position(soft_keyboard_layout layout, double centerX, double centerY) { var b = bounds; set_bounds(layout.relative_bounds(centerX - b.width / 2, centerY - b.height / 2, b.width, b.height)); }
    }
}

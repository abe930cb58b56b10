/*
 * Shows one library shape as a list cell. It holds a cross-section thumbnail on the left and three
 * labels to its right. create builds the native view, border, labels and thumbnail, then runs the
 * base creation. LayoutSubviews places the thumbnail and the label lines around the cell's
 * vertical middle. receiveProps keeps the row's ShapeInfo, material colour and labels and shows
 * its binding, while recycle clears the thumbnail and the label texts before reuse.
 */
using beamer.crosssection.info;
using beamer.model.db;
using CoreAnimation;
using jalrofen.app;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.core.extensions;
using jalrofen.drawing;
using jalrofen.utils;
using jalrofen.view;
using jalrofen.view.animation;
using jalrofen.view.structuredtext;
using ixsavo.view.components;
using ixsavo.view.crosssections;
using System;
using beamer.model.crosssection;
using ixsavo.view.materiallibrary;

namespace ixsavo.view.crosssections.library
{
    class LibraryGeometryCell : PortableCellView
    {
        private ReadOnlyCrossSectionView iconView;
        private PortableLabelView leftLabel;
        private PortableLabelView bottomLeftLabel;
        private PortableLabelView rightLabel1;
        private jalrofen.drawing.color unselectedBackground;
        private ShapeInfo rowData;
        private jalrofen.drawing.color? materialColor;
        private string materialLabel;
        private string dbLabel;

        private double tagsRight;
        private double tagsTop;

        private readonly theme themeOverride;
        private theme theme
        {
            get { var currentTheme = themeOverride.isDefault ? LensThemeManager.currentTheme : themeOverride; return currentTheme; }
        }

        private Font leftLabelFont
        {
            get
            {
                return Deflection.Scheme.SmallBoldLabelFont;
            }
        }

        private Font bottomLabelFont
        {
            get
            {
                return Deflection.Scheme.TinyItalicLabelFont;
            }
        }

        public override void recycle()
        {
            base.recycle();
            // Clears the model and every label text so a reused cell shows nothing from its
            // previous row until receiveProps runs.
            iconView.model = null;
            leftLabel.text = null;
            bottomLeftLabel.text = null;
            rightLabel1.text = null;
        }

        public void receiveProps(in ShapeInfo model, in int index, 
            shape_property_key? displayColumn,
            LightweightUserUnitsFacade userUnits,
            number_display_formatting notation
            )
        {
            rowData = model;
            // Keeps the material colour for updateThumbnailColors, which uses it in place of the
            // theme's text colour when it is not null.
            materialColor = MaterialColors.ColorForMaterial(rowData.Material);
            // Uses "UNKNOWN MATERIAL" when the material has no label, and "–" when the row has no
            // database label.
            materialLabel = rowData.Material.Label() ?? "UNKNOWN MATERIAL";
            dbLabel = model.DbLabel ?? "–";
            iconView.model = model.Binding;
        }

        public void receiveProps(in ShapeInfo model, (double? dcr, double? ver, double? mcr) scores)
        {
            // Fills the cell through the main overload with index 0, no display column or units,
            // and engineering notation, then clears the right label.
            receiveProps(model, 0, null, null, number_display_formatting.engineering_notation);
            rightLabel1.text = null;
        }

        public override void create()
        {
            // The border goes through the cell_content adapter, which writes it into the cell's
            // PrimaryStyle.
            contentView.style.borderWidth = 1;
            contentView.style.borderColor = theme.listItemBorder;

            // Reading nsView makes the native view first when needed, so each label gets a
            // container.
            leftLabel = new PortableLabelView(this.nsView.GetContainerFor(this));
            bottomLeftLabel = new PortableLabelView(this.nsView.GetContainerFor(this));
            rightLabel1 = new PortableLabelView(this.nsView.GetContainerFor(this));

            leftLabel.font = Deflection.Scheme.SmallBoldLabelFont;
            bottomLeftLabel.font = bottomLabelFont;
            rightLabel1.font = Deflection.Scheme.SmallLabelFont;

            bounds = new double[] { 0, 0, frame.width, 56 }; // the list keeps a cell's own height: room for a line above and below its middle (LayoutSubviews)
            iconView = new ReadOnlyCrossSectionView(false);
            addSubview(iconView);

            addSubview(leftLabel);
            addSubview(rightLabel1);
            addSubview(bottomLeftLabel);

            // The base creation runs last, after all children have been added.
            subscribeForEvents();
        }

        public override void LayoutSubviews()
        {
            var width = frame.width;
            var height = frame.height;

            const double iconWidth = 45 * 1.5;
            const double iconHeight = 45;

            const double leftPadding = 8;
            const double interPadding = 25;

            var iconX = leftPadding;
            // Centres the icon vertically. On the 56-high cell it is 45 high at y = 5.5, and 67.5
            // wide at x = 8.
            var iconY = height / 2 - iconHeight / 2.0;
            iconView.frame = new rectangle(iconX, iconY, iconWidth, iconHeight);

            // The label column width is the cell width minus 100.5, so a 300-wide cell gives
            // 199.5.
            double availableLabelWidth = (width - leftPadding - iconWidth - interPadding);

            // Labels start half the inter-padding past the icon, at 8 + 67.5 + 12.5 = 88.
            var cx = leftPadding + iconWidth + interPadding / 2;

            var lineGap = 14;

            // The title's bottom edge sits 14 above the middle. On the 56-high cell that is y =
            // 14, and the title starts at 14 minus its line height.
            leftLabel.frame = new rectangle(cx, height / 2 - lineGap - leftLabelFont.lineHeight, availableLabelWidth, leftLabelFont.lineHeight);
            
            // The lower line starts 14 below the middle, so at y = 42 on the 56-high cell.
            var bottomLeftLabelY = height / 2 + lineGap;
            bottomLeftLabel.frame = new rectangle(cx, bottomLeftLabelY, availableLabelWidth, bottomLabelFont.lineHeight);
            // The right label shares the lower line and starts where the label column ends, at
            // 287.5 in a 300-wide cell.
            rightLabel1.frame = new rectangle(cx + availableLabelWidth, bottomLeftLabelY, availableLabelWidth, bottomLabelFont.lineHeight);
        }

        public override void setSelected(bool value)
        {
            // The base state is updated before the styling runs, so applyStyling sees the new
            // state.
            base.setSelected(value);
            applyStyling();
        }

        public override void setHover(bool value)
        {
            base.setHover(value);
            applyStyling();
        }

        private void applyStyling()
        {
        }

        public override void paint(IGraphics g)
        {
            base.paint(g);
        }

        /// <summary>The cell's labels as the list fills them: the title (name, strName), the key and the section's name.</summary>
        public PortableLabelView name => leftLabel;
        public PortableLabelView strName => leftLabel;
        public PortableLabelView key_ => rightLabel1;
        public PortableLabelView shape_name => bottomLeftLabel;

        /// <summary>The cell's content: its border is the cell's style's.</summary>
        cell_content contentView => new cell_content(this);

        /// <summary>
        /// Maps contentView.style border writes onto the cell's PrimaryStyle. A new adapter is made
        /// on each access, so it keeps no state of its own.
        /// </summary>
        internal sealed class cell_content
        {
            readonly LibraryGeometryCell cell;
            public cell_content(LibraryGeometryCell cell) => this.cell = cell;
            /// <summary>
            /// Returns itself so the contentView.style.borderWidth chain reaches the setters.
            /// </summary>
            public cell_content style => this;
            /// <summary>
            /// Replaces the border pen with the new width and keeps its colour, using black when
            /// there is no border yet.
            /// </summary>
            public double borderWidth { set { var s = cell.PrimaryStyle; s.Border = new Pen { Color = s.Border?.Color ?? colors.Black, Width = value }; cell.PrimaryStyle = s; } }
            /// <summary>
            /// Replaces the border pen with the new colour and keeps its width, using 1 when there
            /// is no border yet.
            /// </summary>
            public color borderColor { set { var s = cell.PrimaryStyle; s.Border = new Pen { Color = value, Width = s.Border?.Width ?? 1 }; cell.PrimaryStyle = s; } }
        }

        /// <summary>The cell's native view, made first when it has none yet.</summary>
        INativeCellView nsView { get { nativeInit(() => { }); return nativeView; } }

        /// <summary>Adds a child view, making the cell's native view first when it has none yet.</summary>
        void addSubview(IPortableView view)
        {
            nativeInit(() => { });
            addSubviews(view);
        }

        /// <summary>Makes the cell and wires its events (and its children's).</summary>
        void subscribeForEvents() => base.create();

        /// <summary>Draws the thumbnail in the theme's text colour, tinted by the section's material when it has one.</summary>
        public void updateThumbnailColors(theme theme) => iconView.outlineColor = materialColor ?? theme.textColor;
    }
}

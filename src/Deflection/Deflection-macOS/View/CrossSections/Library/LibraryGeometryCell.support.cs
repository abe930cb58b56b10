using System;
using beamer.crosssection.info;
using beamer.model.crosssection;
using beamer.model.db;
using jalrofen.app;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;
using ixsavo.view.materiallibrary;

namespace ixsavo.view.crosssections.library
{
    static partial class Deflection
    {
        public static partial class Scheme
        {
            public static Font TinyItalicLabelFont => new Font("", 9, FontStyle.Italic, null);
            public static Font StandardItalicLabelFont => new Font("", 13, FontStyle.Italic, null);
        }
    }

    static class LibraryCellShorthands
    {
        extension(Font font)
        {
            /// <summary>The height of a line of text in the font.</summary>
            public double lineHeight => font.Size * 1.2;
        }

        extension(number_display_formatting)
        {
            /// <summary>Engineering notation (powers of ten in threes), four significant figures.</summary>
            public static number_display_formatting engineering_notation => new number_display_formatting { type = NotationTypes.engineering, significantFigures = 4 };
        }

        extension(ShapeInfo shape)
        {
            /// <summary>The standard (table) the section is listed in.</summary>
            public string DbLabel => shape.getText(shape_property_key.standard);
            /// <summary>The section's shape model (drawn as its thumbnail); none for a type that has no drawing.</summary>
            public CrossSectionShapeModel Binding
            {
                get { try { return beamer.util.CrossSectionHelper.shapeModelFor(shape); } catch (ArgumentException) { return null; } }
            }
        }

        /// <summary>The material as the user reads it; null when the section names none.</summary>
        public static string Label(this string material) => string.IsNullOrEmpty(material) ? null : material.UserFacingLabel();
    }

    partial class LibraryGeometryCell
    {
        /// <summary>The cell's labels as the list fills them: the title (name, strName), the key and the section's name.</summary>
        public PortableLabelView name => leftLabel;
        public PortableLabelView strName => leftLabel;
        public PortableLabelView key_ => rightLabel1;
        public PortableLabelView shape_name => bottomLeftLabel;

        /// <summary>The cell's content: its border is the cell's style's.</summary>
        cell_content contentView => new cell_content(this);

        internal sealed class cell_content
        {
            readonly LibraryGeometryCell cell;
            public cell_content(LibraryGeometryCell cell) => this.cell = cell;
            public cell_content style => this;
            public double borderWidth { set { var s = cell.PrimaryStyle; s.Border = new Pen { Color = s.Border?.Color ?? colors.Black, Width = value }; cell.PrimaryStyle = s; } }
            public color borderColor { set { var s = cell.PrimaryStyle; s.Border = new Pen { Color = value, Width = s.Border?.Width ?? 1 }; cell.PrimaryStyle = s; } }
        }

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

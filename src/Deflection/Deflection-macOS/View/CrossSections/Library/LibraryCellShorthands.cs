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
}

/*
 * Declares a configuration class with a static field for one shared instance and, per instance,
 * arrays of section category names, shape property keys and database names plus a rotation flag.
 * Each of these is exposed only through a set accessor, and no get accessor is declared for any of
 * them.
 */
using jalrofen.numerics;
using Newtonsoft.Json.Linq;
using jalrofen.mvc.framework;
using beamer.render.renderers;
using beamer.crosssection.controller;
using beamer.model.xsection;
using beamer.model.db;
using beamer.model.material;

namespace beamer.model.app
{
    internal class CrossSectionLibraryConfiguration
    {
        static CrossSectionLibraryConfiguration _current;

        string[] available_section_db_categories;
        /// <summary>
        /// Holds db.shape_property_key values, the same key type that TBeamCrossSectionController
        /// passes to labelAs.
        /// </summary>
        db.shape_property_key[] additional_interactive_properties;
        string[] available_databases;
        bool allow_cross_section_rotation;


        public static CrossSectionLibraryConfiguration current
        {
            set
            {
            }
        }

        internal string[] AvailableSectionDBCategories
        {
            set
            {
            }
        }
        internal db.shape_property_key[] AdditionalInteractiveProperties
        {
            set
            {
            }
        }
        internal string[] availableDatabases
        {
            set
            {
            }
        }
        internal bool AllowCrossSectionRotation
        {
            set
            {
            }
        }
    }
}

/*
 * The themes a user can pick; theme_defn maps each one to a theme.
 */
using System;
using System.IO;
using System.Linq;
using jalrofen.core.config;

namespace ixsavo.view.crosssections.library
{
    enum theme_name { light, dark, blue }
}

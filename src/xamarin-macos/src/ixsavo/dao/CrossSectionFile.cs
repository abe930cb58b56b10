/*
 * Declares an internal static class in the data-access namespace that has no members here.
 */
using ixsavo.model.design;
using System.Text.Json;
using jalrofen.app;
using jalrofen.geometry;
using Beamer.Yo;
using jalrofen.system;
using beamer.db;

namespace ixsavo.dao
{
    internal static class CrossSectionFile
    {
    }
}

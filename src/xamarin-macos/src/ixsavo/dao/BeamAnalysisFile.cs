/*
 * Declares an internal static class in the data-access namespace with no members, so it provides
 * nothing to call here.
 */
using jalrofen.app;
using System.Text.Json;
using System.Text.Json.Serialization;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using beamer.db;
using jalrofen.system;
using Beamer.Yo;
using ixsavo.model.calculation;
using ixsavo.model.calc;

namespace ixsavo.dao
{
    internal static class BeamAnalysisFile
    {
    }
}

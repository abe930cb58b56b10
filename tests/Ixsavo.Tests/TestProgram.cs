using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixsavo.Tests
{
    /// <summary>Starts the program as the user does (MainClass.Main), with its home folder in a temporary folder.</summary>
    static class TestProgram
    {
        /// <summary>The reactions by their support's id.</summary>
        public static System.Collections.Generic.Dictionary<string, ixsavo.model.solver.constraint_results> byId(this ixsavo.model.solver.reactions_solution r) =>
            (r.constraintResults ?? new ixsavo.model.solver.constraint_results[0]).Where(c => c.constraintId != null).GroupBy(c => c.constraintId).ToDictionary(g => g.Key, g => g.First());

        public static string newHome()
        {
            var home = Path.Combine(Path.GetTempPath(), "ixsavo-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            return home;
        }

        // A start is a new process: the last one's writes are done, and the designs it read are read again.
        public static void start(string home)
        {
            jalrofen.app.PersistenceService.Default?.listAllKeysSortedByTime(default, "design");
            Environment.SetEnvironmentVariable("HOME", home);
            foreach (var name in new[] { "s_beamModels", "s_sectionModels" })
                typeof(jalrofen.app.user_context).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            typeof(ixsavo.full.osx.MainClass).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { new string[0] });
        }
    }
}

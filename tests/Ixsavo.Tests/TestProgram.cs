using System;
using System.IO;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixsavo.Tests
{
    /// <summary>Starts the program as the user does (MainClass.Main), with its home folder in a temporary folder.</summary>
    static class TestProgram
    {
        public static string newHome()
        {
            var home = Path.Combine(Path.GetTempPath(), "ixsavo-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            return home;
        }

        public static void start(string home)
        {
            Environment.SetEnvironmentVariable("HOME", home);
            typeof(ixsavo.full.osx.MainClass).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { new string[0] });
        }
    }
}

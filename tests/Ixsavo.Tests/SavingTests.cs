/*
 * Starts the program on a fresh home folder, stores beam designs through the persistence service
 * under the "design" kind, then starts it again on the same folder and reads them back. The first
 * test stores two revisions of one id and a second id. It then checks their order by time, the
 * fields of the latest revision and an earlier revision reached by its number. The second test
 * checks that an unknown id loads as null and has no model file.
 */
using System.Collections.Generic;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using jalrofen.app;
using jalrofen.numerics;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>Designs stored by the persistence service that the program sets up at start.</summary>
    public class SavingTests
    {
        /// <summary>
        /// Builds a minimal 6 m design with one simple support at 0 m; callers change title and
        /// revision to tell the stored copies apart.
        /// </summary>
        static BeamAnalysisFile design(string id, string title) => new BeamAnalysisFile {
            version = BeamAnalysisFile.currentVersion, id = id, revision = "1", title = title,
            beamLength = new value_with_units(6, LengthUnits.Meter.key),
            supports = new HashSet<ConstraintModel> { new ConstraintModel { id = "s1", type = "simple_support", position = new value_with_units(0, LengthUnits.Meter.key) } },
        };

        [Fact]
        public void DesignsSurviveARestartAndTheirRevisionsStayReadable()
        {
            var home = TestProgram.newHome();
            TestProgram.start(home);
            var store = PersistenceService.Default;
            store.storeObject(default, "design", design("d1", "first"), false, true);
            var revised = design("d1", "second");
            revised.revision = "2";
            store.storeObject(default, "design", revised, false, true);
            store.listAllKeysSortedByTime(default, "design"); // waits for the writes queued so far
            System.Threading.Thread.Sleep(50); // the file system's clock may not tell two quick writes apart
            store.storeObject(default, "design", design("d2", "other"), false, true);

            TestProgram.start(home);
            store = PersistenceService.Default;
            // d2 was written after the pause, so it is newer than both d1 writes and comes first.
            Assert.Equal(new[] { "d2", "d1" }, store.listAllKeysSortedByTime(default, "design"));
            var latest = store.loadObject<BeamAnalysisFile>(default, "design", "d1", null);
            Assert.Equal("second", latest.title);
            Assert.Equal(6, latest.beamLength.value, 9);
            Assert.Equal("simple_support", Assert.Single(latest.supports).type);
            // Revision number 1 still reaches the copy stored first, although the later store
            // reused the id "d1".
            Assert.Equal("first", ((BeamAnalysisFile)store.getModelWithIdAndRevision("d1", 1, default)).title);
        }

        [Fact]
        public void AMissingIdReadsAsNothing()
        {
            TestProgram.start(TestProgram.newHome());
            var store = PersistenceService.Default;
            Assert.Null(store.loadObject<BeamAnalysisFile>(default, "design", "missing", null));
            Assert.False(store.ModelFileIO.get("missing").hasOption);
        }
    }
}

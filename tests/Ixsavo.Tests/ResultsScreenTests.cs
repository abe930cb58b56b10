using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.design.controller;
using ixsavo.view.results;
using jalrofen.numerics;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>The results screen: its controller calculates the design it holds and hands the results to the screen's panel; a save is observed.</summary>
    public class ResultsScreenTests
    {
        static value_with_units m(double v) => new value_with_units(v, LengthUnits.Meter.key);

        [Fact]
        public void TheResultsScreenTakesItsControllersResultsAndObservesASave()
        {
            TestProgram.start(TestProgram.newHome());
            var d = new BeamAnalysisFile {
                id = "results", modelId = "results", beamLength = m(4),
                material = new material_model { elasticModulus = new value_with_units(200e9, PressureUnits.Pa.key) },
                crossSection = new geometry_model { momentOfInertia = new value_with_units(1e-4, InertiaUnits.Meter.key) },
                pointLoads = new HashSet<LoadModel>(), distributedLoads = new HashSet<LoadModelEx>(), supports = new HashSet<ConstraintModel>(),
            };
            d.supports.Add(new ConstraintModel { id = "A", type = "fixed_support", position = m(0) });
            d.pointLoads.Add(new LoadModel { id = "P", type = LoadType.Force, position = m(4), magnitude = new value_with_units(-1000, ForceUnits.Newton.key) });
            jalrofen.app.PersistenceService.Default.ModelFileIO.save(d);

            var activity = new ResultsActivity { view = new ResultsActivityView(), userContext = default };
            activity.create();
            activity.initView();
            activity.wireEvents();
            var controller = (BeamDesignViewController)typeof(ResultsActivity).GetField("designViewController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(activity);
            Assert.Same(activity.view, controller.sectionStresses);

            var calculated = new ManualResetEventSlim();
            double moment = 0;
            controller.BeamCalculated += r => { moment = r.results.reactions.constraintResultsById["A"].moment; calculated.Set(); };
            controller.openModel("results", true);
            Assert.True(calculated.Wait(5000));
            Assert.Equal(4000, Math.Abs(moment), 6);

            controller.pushDesignToHistory(controller.beamModel.revision, new BeamAnalysisFile(controller.beamModel), false);
            Assert.Equal("design", activity.view.session.collection);
            var designServices = (ixsavo.persistence.design_results_collection)typeof(ResultsActivity).GetField("_designServices", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(activity);
            Assert.Equal("design/results", designServices.collectionFileName);
            activity.unwireEvents();
            Assert.Null(controller.onModelSaved);
        }
    }
}

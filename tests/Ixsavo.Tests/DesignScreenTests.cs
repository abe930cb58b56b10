using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.design.controller;
using ixsavo.view.design.diagrams;
using ixsavo.view.design.editor;
using ixsavo.view.design.editor.diagrams.components;
using jalrofen.numerics;
using Xunit;

namespace Ixsavo.Tests
{
    /// <summary>A stored design opened on the design screen (its activity, view, controller and content): after the calculation its diagrams show the results.</summary>
    public class DesignScreenTests
    {
        const double E = 200e9, I = 1e-4, L = 6, P = 10000;

        static value_with_units m(double v) => new value_with_units(v, LengthUnits.Meter.key);

        static BeamAnalysisFile simplySupportedWithAMidSpanLoad() {
            var d = new BeamAnalysisFile {
                id = "screen", modelId = "screen", beamLength = m(L),
                material = new material_model { elasticModulus = new value_with_units(E, PressureUnits.Pa.key) },
                crossSection = new geometry_model { momentOfInertia = new value_with_units(I, InertiaUnits.Meter.key) },
                limits = new limits_model { deflectionLimitDenominator = 360 },
                pointLoads = new HashSet<LoadModel>(), distributedLoads = new HashSet<LoadModelEx>(), supports = new HashSet<ConstraintModel>(),
            };
            d.supports.Add(new ConstraintModel { id = "A", type = "simple_support", position = m(0) });
            d.supports.Add(new ConstraintModel { id = "B", type = "hinge_support", position = m(L) });
            d.pointLoads.Add(new LoadModel { id = "P", type = LoadType.Force, position = m(L / 2), magnitude = new value_with_units(-P, ForceUnits.Newton.key) });
            return d;
        }

        /// <summary>The curve a diagram card draws (null before it got one).</summary>
        static PlotViewRenderState plotOf(DiagramViewWithLimits diagram) =>
            ((PlotViewGroupHelper)typeof(DiagramViewWithLimits).GetField("groupHelper", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(diagram)).plot.state;

        [Fact]
        public void OpeningAStoredDesignShowsItsResultsOnTheDiagrams()
        {
            TestProgram.start(TestProgram.newHome());
            jalrofen.app.PersistenceService.Default.ModelFileIO.save(simplySupportedWithAMidSpanLoad());
            var screen = new BeamDesignViewController();
            // The design screen as DesignViewActivity shows it when pushed with the controller as its context.
            var activity = new ixsavo.view.design.DesignViewActivity { view = new DesignView(), userContext = jalrofen.app.App.Current.mobileApp.userContext };
            activity.setContext(screen);
            var nativeController = new jalrofen.view.NativeOsxController { portableController = activity, portableView = activity.view };
            activity.createAndSetNativeView(null);
            activity.view.frame = new jalrofen.drawing.rectangle(0, 0, 1200, 800);
            activity.create();
            nativeController.ViewWillAppear();
            var content = activity.view.contentScrollView;
            Assert.Contains(content, activity.view.subviews);
            Assert.Same(screen.sectionStresses, activity.view.subviews.OfType<ixsavo.view.design.resultspanel.ResultsPanel>().Single());
            Assert.NotNull(screen.momentDiagram);
            Assert.Contains(screen.momentDiagram, content.subviews);
            Assert.True(screen.momentDiagram.frame.width > 0); // the content laid out its cards beside the results panel
            var calculated = new ManualResetEventSlim();
            double reactionA = 0;
            screen.BeamCalculated += r => { reactionA = r.results.reactions.constraintResultsById["A"].force; calculated.Set(); };
            screen.openModel("screen", true);
            Assert.False(calculated.IsSet); // the calculation waits for the 280 ms throttle
            Assert.True(calculated.Wait(5000));
            Assert.Equal(P / 2, reactionA, 6);

            var deadline = DateTime.UtcNow.AddSeconds(5);
            while (plotOf(screen.deflectionDiagram)?.plot == null && DateTime.UtcNow < deadline)
                Thread.Sleep(20);

            var moment = plotOf(screen.momentDiagram).plot.Value.Item1;
            Assert.Equal(L, moment.x.Max.value, 6);
            Assert.Equal(P * L / 4, moment.y.Max.value, 3);
            var shear = plotOf(screen.shearDiagram).plot.Value.Item1;
            Assert.Equal(P / 2, shear.y.Max.value, 3);
            Assert.Equal(-P / 2, shear.y.Min.value, 3);
            var deflection = plotOf(screen.deflectionDiagram).plot.Value;
            Assert.Equal(-P * L * L * L / (48 * E * I), deflection.Item1.y.Min.value, 9);
            // The deflection limit L/360 below the beam, where it deflects, is taken into the plot's range.
            Assert.Equal(-L / 360, deflection.Item2.ymin.value, 9);
        }
    }
}

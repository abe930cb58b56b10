using System.Runtime.CompilerServices;
using beamer.common;
using beamer.common.render;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.numerics.quantity;
using jalrofen.system;
using ixsavo.limitchecks;
using ixsavo.model;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.limitchecks.evaluation;
using ixsavo.model.limitchecks.solving;
using ixsavo.model.limitchecks.standards;
using ixsavo.model.plots;
using ixsavo.model.solver;
using ixsavo.model.solver.sizing;
using ixsavo.model.solver.unknowns;
using ixsavo.view.design.controller;
using ixsavo.view.design.ruler;
using limitstate;
using System;
using ixsavo.domain.conversion;
using ixsavo.plots;
using ixsavo.solver;

namespace ixsavo.view.design.controller {
    partial class CalculationController {

        private BeamDesignViewController controller_;

		// Lets you skip the throttle in viewer mode.
        public void triggerFullComputation(bool forceImmediate = false) {
            if(forceImmediate) {
                FullAnalysisComputation();
            }
            else {
                fullComputationThrottle.throttledInvoke(FullAnalysisComputation);
            }
        }

        public void recalculate(bool forceImmediate) => triggerFullComputation(forceImmediate);

        /// <summary>Calculates the design the screen holds and hands the results to the results panels.</summary>
        void FullAnalysisComputation() {
            IBeamSetupModel design = null;
            // Only fetching the design happens under the read lock; the solve runs after the lock
            // is released, on that design instance.
            controller.modelReadWrite.performReadSynchronously(() => design = controller.model.design as IBeamSetupModel);
            // No design, or one that is not an IBeamSetupModel, is not calculated and nothing is
            // broadcast.
            if(design == null) return;
            var results = FullAnalysisComputation(design);
            // No load situations are sent, only an empty array.
            controller.resultsBroadcastController.onFullCalculationUpdate((design, results), rulerResults, new (load_combination, full_results, IBeamSetupModel)[0]);
        }

        static int calculationDelayMilliseconds => 280;

        public BeamDesignViewController controller { [MethodImpl(MethodImplOptions.NoInlining)] get => controller_; [MethodImpl(MethodImplOptions.NoInlining)] set {
    	this.controller_=value;
    }}

        readonly QueuingCallbackThrottle fullComputationThrottle = new QueuingCallbackThrottle(calculationDelayMilliseconds);

        /**
		Avoids a duplicate ruler calculation.
		*/
        public void onHorizontalRulerDirty() {
            // While a full calculation waits, the ruler read is skipped. That calculation reads
            // the rulers itself (refreshRulerResults) before it broadcasts.
            if(fullComputationThrottle.isTimerDelaying) {
                //this category of volatile/race condition is not thread safe
            } else {
                controller.modelReadWrite.performWriteSynchronously(controller.calculationController.refreshRulerResults);
                controller.resultsBroadcastController.onHorizontalRulerUpdate(rulerResults.horizontal, null, null);
            }
        }

        public void onVerticalRulerDirty() => controller.calculationController.refreshVerticalRulerResults(null);

        readonly MatrixMethodServices calculator = new MatrixMethodServices();
        readonly EquationBeamPlotServices rulerServices = new EquationBeamPlotServices();
        readonly object resultsLock = new object();
        IBeamSetupModel calculatedModel_;
        full_results? fullResults_;
        ruler_results rulerResults_;
        double horizontalRulerX_, verticalRulerY_;

        /// <summary>Raised after each full calculation.</summary>
        public event Action<SHBeamCalculationResult> BeamCalculated;

        public full_results? fullResults { get { lock (resultsLock) return fullResults_; } }
        public ruler_results rulerResults { get { lock (resultsLock) return rulerResults_; } }

        /// <summary>Where the horizontal ruler stands: x from the left end of the beam (internal units).</summary>
        public double horizontalRulerX { get { lock (resultsLock) return horizontalRulerX_; } set { lock (resultsLock) horizontalRulerX_ = value; } }

        /// <summary>Solves the design, keeps the results, reads the rulers on them and raises <see cref="BeamCalculated"/>.</summary>
        public full_results FullAnalysisComputation(IBeamSetupModel design) {
            full_results results;
            lock (this.calculator) results = this.calculator.solve(design.toSolverInput()); // it keeps the last run's notes
            // The design and its results change together under resultsLock, so readers never pair
            // one run's design with another run's results.
            lock (resultsLock) {
                this.calculatedModel_ = design;
                this.fullResults_ = results;
            }
            ixsavo.model.design.loads.ConstraintModel.takeReactions(design.supports, results);
            // The rulers are read before BeamCalculated fires, so its handlers see ruler values
            // for these results.
            this.refreshRulerResults();
            this.BeamCalculated?.Invoke(new SHBeamCalculationResult(design, results));
            return results;
        }

        /// <summary>Reads both rulers on the last results.</summary>
        public void refreshRulerResults() {
            lock (resultsLock) {
                this.rulerResults_.horizontal = this.fullResults_?.analysis is beam_analysis_output a
                    ? this.rulerServices.horizontalPointer(a.flattenedEquations, this.horizontalRulerX_)
                    : null;
                // The bending stress at the section's extreme fibre there, M/S (the section modulus the limit checks take).
                if (this.rulerResults_.horizontal is horizontal_pointer_results h && ixsavo.view.design.editor.diagram_limit_checks.sectionModulus(this.calculatedModel_ as BeamAnalysisFile) is double S && S > 0)
                    this.rulerResults_.horizontal = h with { bendingStress = h.moment / S };
            }
            this.refreshVerticalRulerResults(null);
        }

        /// <summary>Reads the vertical ruler (at the horizontal ruler's x) on the last results, at height
        /// <paramref name="y"/> when given (else where it stands).</summary>
        public void refreshVerticalRulerResults(double? y) {
            lock (resultsLock) {
                // A null y keeps the last height.
                if (y.HasValue) this.verticalRulerY_ = y.Value;
                var r = this.fullResults_;
                this.rulerResults_.vertical = r?.analysis is beam_analysis_output a
                    ? this.rulerServices.verticalPointer(a.flattenedEquations, this.horizontalRulerX_, this.verticalRulerY_, r.Value.input.I)
                    : null;
            }
        }
    }

}

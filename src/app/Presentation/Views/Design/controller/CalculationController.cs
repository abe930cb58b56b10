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
            controller.modelReadWrite.performReadSynchronously(() => design = controller.model.design as IBeamSetupModel);
            if(design == null) return;
            var results = FullAnalysisComputation(design);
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
            if(fullComputationThrottle.isTimerDelaying) {
                //this category of volatile/race condition is not thread safe
            } else {
                controller.modelReadWrite.performWriteSynchronously(controller.calculationController.refreshRulerResults);
                controller.resultsBroadcastController.onHorizontalRulerUpdate(rulerResults.horizontal, null, null);
            }
        }

        public void onVerticalRulerDirty() => controller.calculationController.refreshVerticalRulerResults(null);
    }

}

/*
 * Copies a solver run's results onto the beam view and its design model. When there is solver
 * input, the summary values are set from the product results and from the analysis. The deflection
 * animator is replaced on every call, whatever is null. Two passes over a copy of the load views
 * then set each load's bearing from the input's reactions and each support's force and moment from
 * its own reactions, and each view shows its value.
 */
using ixsavo.controllers;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.design.loads.support;
using ixsavo.model.solver;
using beamer.model.render;
using jalrofen.drawing;
using jalrofen.numerics;
using System.Linq;
using ixsavo.view.beam.loads;
using ixsavo.view.beam.glyphs;

namespace ixsavo.view.beam.controller

{
    using static ixsavo.model.design.loads.LoadModelNames;

    internal static class BeamViewResultsController
    {
        public static void applyResultsToViewModelAndView(BeamView view, solver_input? input, reactions_solution? reactions, beam_analysis_output? analysis, (rasterized_path[], (point, point)[])? maybeRasterizedCrossSection)
        {
            // Without solver input, the summary values are left as they are.
            if (input != null)
            {
                view.design_model.maximum_shear_stress_in_beam = OtherProductResults.none.maximum_shear_stress_in_beam;
                view.design_model.stress_bar_color_by_index = null;

                // The bending-moment fields are set only when the failure index is not -1. Both
                // fields then get the same value.
                if (OtherProductResults.none.fluency_failure_bending_input_index != -1)
                {
                    view.design_model.maximum_iyield_field_bending_moment = OtherProductResults.none.fluency_failure_bending_input_value;
                    view.design_model.maximum_0yield_field_bending_moment = view.design_model.maximum_iyield_field_bending_moment;
                }

                // The largest absolute deflection, or 0 when there is no analysis or summary.
                view.maximum_safe_displacement = analysis?.resultsSummary?.maxAbsDeflection.value ?? 0;
                var geometric_safety_factor = OtherProductResults.none.geometric_safety_factor;
                // The smallest geometric safety factor, or 0 when there are none. For [2.5, 1.8]
                // the result is 1.8.
                view.design_model.regret = (geometric_safety_factor != null && geometric_safety_factor.Length != 0 ? new value_with_units(geometric_safety_factor.Min(), MeasurementType.Dimensionless) : new value_with_units(0, MeasurementType.Dimensionless));
                // Null reactions make this false, as an unstable result does.
                view.design_model.isValid = reactions?.isUnstable == false;

                view.design_model.beam_configuration_is_valid = reactions?.solutionFound == true;
                view.design_model.airc_warning_message = OtherProductResults.none.warning_text;

                view.design_model.compressive_failure_occurred = OtherProductResults.none.compressive_failure_occurred;
                view.design_model.tensile_failure_occurred = OtherProductResults.none.tensile_failure_occurred;
                view.design_model.tension_bar_safety_factor = new value_with_units(OtherProductResults.none.tensile_safety_factor, MeasurementType.Dimensionless);
                view.design_model.compress_bar_safety_factor = new value_with_units(OtherProductResults.none.compressive_safety_factor, MeasurementType.Dimensionless);

                view.design_model.hasNumWarnings = OtherProductResults.none.has_warnings;
            }

            #region Apply Deflection Values To View
            // Input, reactions and analysis are stored together for the view's deflection display.
            var dla = default(deflection_66b_animator_and_differentiation);
            dla.input = input;
            dla.reactions = reactions;
            dla.analysis = analysis;
            view.deflection_animator_and_differentiation = dla;

            #endregion


            #region Apply Load Values To View


            int appliedForceIndex = 0;
            // ToArray copies the list, so the loop runs over the views as they stood when it
            // started.
            foreach (var loadView in view.loadViewList.ToArray())
            {

                var load = loadView.controller.Model;

                if (!(load is ConstraintModel))
                {
                    // The value comes from the first input reaction whose loadId matches the
                    // load's id, or 0 when none does. Loads get no torque.
                    var value = input?.reactions.FirstOrDefault(r => r.loadId == load.id)?.Value.value ?? 0;

                    loadView.controller.PhysicsController.physicsSnapshot = new PhysicsSnapshot() { loadBearing = value, torque = 0 };
                    loadView.showMagnitude(view.controller?.userUnits);


                    appliedForceIndex += 1;
                }

            }

            int reactionForceIndex = 0;

            foreach (var loadView in view.loadViewList.ToArray())
            {

                var load = loadView.controller.Model;
                if (load is ConstraintModel support)
                {

                    // A support with reactions shows that force and moment.
                    if (support.reactions != null)
                    {
                        var value = support.reactions.Value.force;

                        loadView.controller.PhysicsController.physicsSnapshot = new PhysicsSnapshot() { loadBearing = value, torque = support.reactions.Value.moment };

                        reactionForceIndex += 1;
                    }
                    else
                    {
                        // This branch only runs when reactions is null, so the flag is always true
                        // here and the bearing is 0. The supportReactions list is not read.
                        var anyYHingeIsZero = support.reactions == null; // a support the last calculation did not hold bears nothing

                        var otherReactionAfterFirstAddedYHingeSoFar = anyYHingeIsZero ? 0 : reactions.Value.supportReactions[reactionForceIndex].Value.value;

                        loadView.controller.PhysicsController.physicsSnapshot = new PhysicsSnapshot() { loadBearing = otherReactionAfterFirstAddedYHingeSoFar, torque = 0 };

                        // The index still advances for a support with no reactions.
                        reactionForceIndex += 1;
                    }

                    // Units come from the controller's userUnits. Each can be null when there is
                    // no controller or no units.
                    loadView.showReaction(loadView.controller.PhysicsController.physicsSnapshot.loadBearing, loadView.controller.PhysicsController.physicsSnapshot.torque, view.controller?.userUnits?.forceUnits, view.controller?.userUnits?.momentUnits);
                }
            }

            #endregion

        }
    }
}

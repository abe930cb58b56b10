using System;
using System.Runtime.CompilerServices;
using jalrofen.app;
using ixsavo.app;
using ixsavo.model;
using ixsavo.model.design;
using static ixsavo.model.serialization.beam_analysis_serialization_conversions;
using jalrofen.app.persistence;
using jalrofen.numerics;
using System.Diagnostics.CodeAnalysis;
using ixsavo.model.calculation;
using jalrofen.drawing;
using ixsavo.limitchecks;
using ixsavo.model.limitchecks.evaluation;
using ixsavo.model.limitchecks.standards;
using ixsavo.model.limitchecks.metasummary;
using limitstate;
using ixsavo.model.plots;
using ixsavo.model.shapes;
using ixsavo.model.calculation.axes;
using ixsavo.model.economics.scope;
using static ixsavo.domain.conversion.beam_calculation_model_conversions;
using ixsavo.model.calc.targets;
using ixsavo.viewbinding;
using ixsavo.model.calculation.forces_diagram;
using ixsavo.view.design.editor.diagrams.components;

namespace ixsavo.view.design.controller {
	/// <summary>
	/// Controls transactions against the viewmodel and the underlying model object.
    ///
	/// Note this is also lets the controller respond to changes in the serviced context, such as the document-connected user context, materials, and cross-section, and performing the necessary updating, file operation, calling the solver, etc.
	/// 
	/// </summary>
	class DesignViewModelController {
		BeamDesignViewController controller_;
		public BeamDesignViewController controller { [MethodImpl(MethodImplOptions.NoInlining)] get => controller_; [MethodImpl(MethodImplOptions.NoInlining)] set {
    	this.controller_=value;
    }}

		PersistenceService persistenceService {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => controller.userContext.persistenceService; // this can be null if the controller is not connected to a document yet.
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]	public void load(BeamAnalysisModel design) {
			// The design, the settings and the cross-section change under one write lock, so a
			// reader never sees the new design with the old section.
			this.controller.modelReadWrite.performWriteSynchronously(() => {
					const bool copyAll = true;
                    // The design goes first because copyModelSettingsToControllers and
                    // loadCrossSectionProperties read it.
                    this.controller.model.design = design;
					if(copyAll) controller.copyModelSettingsToControllers();
					this.controller.model.maybeCrossSectionModel = controller.loadCrossSectionProperties(copyToUI: copyAll);
			});
            // Runs after the write lock is released, and takes the read lock itself.
            this.sendUpdatesAfterLoad();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]	public void persist() {
			this.controller.modelReadWrite.performReadSynchronously(() => {
				this.persistenceService.saveModel(design: this.controller.model.design, transactionId: DateTime.Now.ToString()); // save state here
			});
		}
        

		[MethodImpl(MethodImplOptions.NoInlining)]	void sendUpdatesAfterLoad() {
			controller.relayoutScrollView();
            this.controller.modelReadWrite.performReadSynchronously(() => {
                // The limit is null without a stored design or without limits.
                this.controller.deflectionDiagram?.set_limit(value:(this.controller.model.design as BeamAnalysisFile)?.limits?.deflectionLimitDenominator);
            });

			// Comes last, so the views and the recalculation see the loaded design.
			this.controller.viewModelChanged(); // load into views
		}
	}
}

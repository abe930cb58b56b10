/*
 * Sets up the interaction side of BeamView: a fresh view state, the interaction controller, the
 * user's units and the number notation. The notation setter passes the notation to the load
 * controller, the distributed-force labels and the constraint buttons, so all three format numbers
 * alike.
 */
using beamer.geometry_type;
using beamer.view_model;
using beamer.view_model.beam;
using jalrofen.app.mode.view;
using jalrofen.extensions;
using jalrofen.vectors;
using jalrofen.drawing;
using ixsavo.model.geometry;
using ixsavo.mode_interface;
using ixsavo.view.utils;
using jalrofen.mode.view;
using jalrofen.belvotor;
using ixsavo.view.Belvotor.f32_manager;
using ixsavo.view.Belvotor;
using ixsavo.model.solver;
using ixsavo.view.beam.buttons;
using ixsavo.view.beam.controller;
using jalrofen.reaction;
using ixsavo.model.reaction;
using jalrofen.view;
using static Belvotor.Thread.ThreadExtensions;
using jalrofen.extensions.system.drawing;
using ixsavo.model.design;
using ixsavo.model.intro;
using ixsavo.model.solver.constraint_result;
using jalrofen.config;
using jalrofen.app;
using jalrofen.serialization;
using jalrofen.application.codecs;
using static ixsavo.view.beam.controller.BeamInteractionController;
using ixsavo.view.design.m_mode_enums;
using static ixsavo.view.Belvotor.PluginRoot;

namespace ixsavo.view.beam {
	partial class BeamView {
		
		void initializeTouchHandlingStuff(IGraphics g) {

			// Replaces any existing state with an empty one, which drops the results and the curve
			// until they are set again. The graphics argument is not used.
			state=new BeamViewState();
		}
		
		public controller.BeamInteractionController controller {
			get {return this.controller_;}
			set {
				this.controller_ = value;

			}
		}

		
		public LightweightUserUnitsFacade userUnits {
			set {
				this.userUnits_ = value;
			}
		}
		
		/// <summary>
		/// Must be set after the constructor has run, because the three receivers are built there.
		/// </summary>
		public jalrofen.app.number_display_formatting notation {
			set {
				this.notation_ = value;
				loadViewModelController.numberDisplayFormatting = value;
				distributedForceLabelService.numberDisplayFormatting = value;
				changeConstraintTypeButtons.numberFormatting = value;
			}
		}
		
		/// <summary>
		/// Constraint labels are drawn on the front layer, so only that layer is queued for redraw.
		/// </summary>
		void updateConstraintLabels() {
			queueFrontLayerRedraw ();
		}
	}
}

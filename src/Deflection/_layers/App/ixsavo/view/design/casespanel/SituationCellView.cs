/*
 * Declares the cases panel's cell for one design situation. Its data property and setDesignModel
 * both take a tuple of a load combination, its full results and the beam setup model;
 * setDesignModel also takes report formatting. The cell keeps a BeamView and reads its theme from
 * the application singleton.
 */
using limitstate;
using limitstate.core;
using limitstate.eurocode;
using limitstate.eurocode.ratios;
using System.Runtime.CompilerServices;
using jalrofen.app;
using jalrofen.view;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view.controls;
using jalrofen.core.config;
using jalrofen.model;
using ixsavo.model.analytical_models.cross_section;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.calculation;
using ixsavo.view.beam;
using ixsavo.view.eurocodes;
using ixsavo.view.eurocodes.ratiocontent;
using ixsavo.model.design.ratios;
using ixsavo.model.defaults;
using ixsavo.model;

namespace ixsavo.view.design.casespanel
{
	class SituationCellView : PortableCellView
	{
		readonly BeamView beamView;
		
		/// <summary>
		/// The tuple's order matches setDesignModel's first argument.
		/// </summary>
		public (load_combination, full_results, IBeamSetupModel) data {[MethodImpl(MethodImplOptions.NoInlining)] set { } }
					
		theme theme => Singleton.inst.ixsavoTheme;
		

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void style ()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setDesignModel ((load_combination, full_results, IBeamSetupModel) data, report_formatting formatting)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void paint (IGraphics g)
		{
			
		}
	}
}

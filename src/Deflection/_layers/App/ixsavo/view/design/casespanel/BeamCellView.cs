/*
 * Declares the data for one beam in the list of a frame's beams, and the views around it.
 * beam_cell_view_data groups a frame connection, a beam setup model and a persisted cross section.
 * BeamCellView is a cell that holds a BeamView. BeamPanel is a list view keyed by strings over
 * that data; it carries the events the frame editor's tool panel listens to and a panel of member
 * loads. Its receiveBeams_target forwards a beam array to receiveProps.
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
using ixsavo.model.design.ratios;
using ixsavo.model.defaults;
using ixsavo.model;
using ixsavo.model.frame;
using ixsavo.view.beam;
using ixsavo.view.eurocodes;
using ixsavo.view.eurocodes.ratiocontent;
using ixsavo.view.design.frame;

using beamer.common.render;
using beamer.common.math;

using react.observable;
using Beamer.YAML;
using react;
using System;


namespace ixsavo.view.design.casespanel
{
	struct beam_cell_view_data
	{
		/// <summary>
		/// The three values one cell shows: the joint in the frame, the beam's setup and its stored
		/// section.
		/// </summary>
		ixsavo.model.frame.frame_connection connectionValue;
		ixsavo.model.design.IBeamSetupModel beamModelValue;
		PersistedCrossSectionModel sectionValue;

		public frame_connection connection {[MethodImpl(MethodImplOptions.NoInlining)] set {  } }
		public IBeamSetupModel beamModel {[MethodImpl(MethodImplOptions.NoInlining)] set {  } }
		public PersistedCrossSectionModel section {[MethodImpl(MethodImplOptions.NoInlining)] set {  } }
	}

	class BeamCellView : PortableCellView
	{
		beam_cell_view_data PropsData;
		readonly BeamView beamView;
				
		public beam_cell_view_data data {[MethodImpl(MethodImplOptions.NoInlining)] set {  } }

		
		/// <summary>
		/// Read from the application singleton on each access, so a theme replaced there is seen at
		/// once.
		/// </summary>
		theme theme => Singleton.inst.ixsavoTheme;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void style ()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setDesignModel (beam_cell_view_data data, report_formatting formatting)
		{
	    }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void paint (IGraphics g)
		{
			
		}
	}
	
	/// <summary>
	/// Rows are keyed by string, and each carries one beam_cell_view_data.
	/// </summary>
	class BeamPanel : PortableListView<string,beam_cell_view_data>
	{
		FrameDesignViewController frameController;

		public FrameDesignViewController frameDesignViewController { [MethodImpl (MethodImplOptions.NoInlining)] set { } }
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void create ()
		{
		
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void wireEvents ()
		{
		
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void unwireEvents ()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void receiveProps (beam_cell_view_data[] beams)
		{
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void updateView ()
		{
		
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void handleChange ()
		{

		}

		// What the frame editor's tool panel asks of the list of the frame's beams.
		/// <summary>A beam's material (its cell and render hint) or section button was picked: the tool panel opens the library.</summary>
		public event Action<PortableCellView, string> onUserSelectedMaterial;
		/// <summary>
		/// Raised with the section button that was picked.
		/// </summary>
		public event Action<LabelButtonUIViewEx> onSelectCrossSection;

		/// <summary>
		/// Created with the panel and readonly, so callers always reach the same instance.
		/// </summary>
		public readonly frame_member_loads loadCasesPanel = new frame_member_loads();

		/// <summary>The beams the panel is about (the selected members).</summary>
		public void receiveBeams_target(beam_cell_view_data[] beams) => receiveProps(beams);
	}
}
